// Stands in for Microsoft SQL Server, which cannot be had here: the start of the stand-in TDS server and its
// catalogue (logins, database users and one SQLite file per database in the database folder).
// Usage: SqlServer <port> [database folder] [--admin <login> <password> | --admin-file <file holding login:password>]
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 1 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: SqlServer <port> [database folder] [--admin <login> <password> | --admin-file <file with login:password>]");
            return 1;
        }
        string folder = args.Length > 1 && !args[1].StartsWith("--") ? args[1] : Path.Combine(AppContext.BaseDirectory, "databases");
        string[] admin = null;
        int at = Array.IndexOf(args, "--admin"), atFile = Array.IndexOf(args, "--admin-file");
        if (at > 0 && at + 2 < args.Length) admin = new[] { args[at + 1], args[at + 2] };
        else if (atFile > 0 && atFile + 1 < args.Length) admin = File.ReadAllText(args[atFile + 1]).Trim().Split(':', 2);
        var catalog = new Catalog(folder);
        if (admin != null && admin.Length == 2) catalog.SetAdmin(admin[0], admin[1]);
        else if (!catalog.HasLogins)
        {
            Console.Error.WriteLine("No login yet: start with --admin <login> <password> or --admin-file <file>.");
            return 1;
        }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1,{((IPEndPoint)listener.LocalEndpoint).Port} (databases in {catalog.Folder})");
        for (int spid = 51; ; spid++)
        {
            var client = listener.AcceptTcpClient();
            var session = new Session(client, catalog, spid);
            new Thread(session.Run) { IsBackground = true }.Start();
        }
    }
}

/// <summary>An error sent to the client as a TDS ERROR token with its SQL Server number.</summary>
class SqlError(int number, string message, byte severity = 16) : Exception(message)
{
    public int Number = number;
    public byte Class = severity;
}

/// <summary>Logins (master.db) and the database files of the folder.</summary>
class Catalog
{
    public readonly string Folder;
    string MasterFile => Path.Combine(Folder, "master.db");

    public Catalog(string folder)
    {
        Directory.CreateDirectory(Folder = Path.GetFullPath(folder));
        Query("PRAGMA journal_mode=WAL");
        Query("CREATE TABLE IF NOT EXISTS Logins(ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT NOT NULL UNIQUE COLLATE NOCASE, Hash TEXT NOT NULL, IsAdmin INTEGER NOT NULL)");
        Query("CREATE TABLE IF NOT EXISTS DbUsers(Db TEXT COLLATE NOCASE, Login TEXT COLLATE NOCASE, Roles TEXT, PRIMARY KEY(Db, Login))");
    }

    public static SqliteConnection Open(string file)
    {
        var conn = new SqliteConnection($"Data Source={file};Pooling=False");
        conn.Open();
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "PRAGMA foreign_keys=ON";
        cmd.ExecuteNonQuery();
        return conn;
    }

    List<object[]> Query(string sql, params object[] args)
    {
        using var conn = Open(MasterFile);
        using var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@" + i, args[i] ?? DBNull.Value);
        using var r = cmd.ExecuteReader();
        var rows = new List<object[]>();
        while (r.Read())
        {
            var row = new object[r.FieldCount];
            r.GetValues(row);
            rows.Add(row);
        }
        return rows;
    }

    static string Hash(string login, string password) =>
        Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(login.ToLowerInvariant() + "\n" + password)));

    #region Logins and database users
    public bool HasLogins => Query("SELECT 1 FROM Logins").Count > 0;
    bool LoginExists(string login) => Query("SELECT 1 FROM Logins WHERE Name=@0", login).Count > 0;
    public bool HasUser(string db, string login) => Query("SELECT 1 FROM DbUsers WHERE Db=@0 AND Login=@1", db, login).Count > 0;
    public bool HasAccess(string db, string login) => db.Equals("master", StringComparison.OrdinalIgnoreCase) || HasUser(db, login);

    public (long Id, string Name, bool Admin)? Check(string login, string password)
    {
        var row = Query("SELECT ID, Name, IsAdmin FROM Logins WHERE Name=@0 AND Hash=@1", login, Hash(login ?? "", password ?? "")).FirstOrDefault();
        return row == null ? null : ((long)row[0], (string)row[1], (long)row[2] != 0);
    }

    public void SetAdmin(string login, string password) =>
        Query("INSERT INTO Logins(Name, Hash, IsAdmin) VALUES(@0, @1, 1) ON CONFLICT(Name) DO UPDATE SET Hash=excluded.Hash, IsAdmin=1", login, Hash(login, password));

    public void AddLogin(string login, string password)
    {
        if (string.IsNullOrEmpty(login)) throw new SqlError(15007, "'' is not a valid login or you do not have permission.");
        if (LoginExists(login)) throw new SqlError(15025, $"The server principal '{login}' already exists.");
        Query("INSERT INTO Logins(Name, Hash, IsAdmin) VALUES(@0, @1, 0)", login, Hash(login, password ?? ""));
    }

    public void DropLogin(string login)
    {
        if (!LoginExists(login)) throw new SqlError(15007, $"'{login}' is not a valid login or you do not have permission.");
        Query("DELETE FROM Logins WHERE Name=@0", login);
        Query("DELETE FROM DbUsers WHERE Login=@0", login);
    }

    public void SetPassword(string login, string password)
    {
        if (!LoginExists(login)) throw new SqlError(15151, $"Cannot alter the login '{login}', because it does not exist or you do not have permission.");
        Query("UPDATE Logins SET Hash=@1 WHERE Name=@0", login, Hash(login, password ?? ""));
    }

    public void Grant(string db, string login)
    {
        if (!LoginExists(login)) throw new SqlError(15007, $"'{login}' is not a valid login or you do not have permission.");
        if (HasUser(db, login)) throw new SqlError(15023, $"User, group, or role '{login}' already exists in the current database.");
        Query("INSERT INTO DbUsers(Db, Login) VALUES(@0, @1)", db, login);
    }

    public void Revoke(string db, string login)
    {
        if (!HasUser(db, login)) throw new SqlError(15008, $"User '{login}' does not exist in the current database.");
        Query("DELETE FROM DbUsers WHERE Db=@0 AND Login=@1", db, login);
    }

    /// <summary>
    /// The role name is neither checked nor deduplicated, only appended to a space-separated list,
    /// so adding it twice lists it twice; SQL Server refuses a role that does not exist.
    /// </summary>
    public void AddRole(string db, string role, string login)
    {
        if (!HasUser(db, login)) throw new SqlError(15410, $"User or role '{login}' does not exist in this database.");
        Query("UPDATE DbUsers SET Roles=trim(ifnull(Roles, '') || ' ' || @2) WHERE Db=@0 AND Login=@1", db, login, role);
    }
    #endregion

    #region Databases (one SQLite file each)
    public IEnumerable<(string Name, string File)> Databases() =>
        new[] { MasterFile }.Concat(Directory.GetFiles(Folder, "*.db").Where(f => f != MasterFile).Order())
            .Select(f => (Path.GetFileNameWithoutExtension(f), f));

    public string PathOf(string name) =>
        Databases().FirstOrDefault(d => d.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).File;

    /// <summary>
    /// Only names of 1 to 100 word characters, hyphens and spaces are accepted, and anything else
    /// gives error 102; SQL Server allows names of up to 128 characters and, when delimited, other
    /// characters too.
    /// </summary>
    public void Create(string name)
    {
        if (!Regex.IsMatch(name, @"^[\w\- ]{1,100}$")) throw new SqlError(102, $"Incorrect syntax near '{name}'.");
        if (PathOf(name) != null) throw new SqlError(1801, $"Database '{name}' already exists. Choose a different database name.");
        using var conn = Open(Path.Combine(Folder, name + ".db"));
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "PRAGMA journal_mode=WAL";
        cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// The database file and its WAL and shared-memory files are deleted with no check for sessions
    /// using the database, unlike SQL Server, which refuses to drop a database that is in use.
    /// </summary>
    public void Drop(string name)
    {
        var file = PathOf(name);
        if (file == null || file == MasterFile) throw new SqlError(3701, $"Cannot drop the database '{name}', because it does not exist or you do not have permission.");
        foreach (var f in new[] { file, file + "-wal", file + "-shm" }) File.Delete(f);
        Query("DELETE FROM DbUsers WHERE Db=@0", name);
    }
    #endregion
}
