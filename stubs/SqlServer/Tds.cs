// Stands in for Microsoft SQL Server, which cannot be had here: the TDS 7.4 side of one client connection
// (PRELOGIN without encryption, LOGIN7 with SQL authentication, SQL batches, RPC sp_executesql, transaction
// manager requests, and the result tokens COLMETADATA, ROW, DONE*, ERROR and ENVCHANGE).
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

partial class Session(TcpClient client, Catalog catalog, int spid)
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    static readonly DateTime Epoch = new(1900, 1, 1);
    readonly Stream m_Net = client.GetStream();
    readonly MemoryStream m_Buf = new();
    BinaryWriter W;
    byte[] m_In;
    int m_Pos, m_PacketSize = 4096;
    byte m_PacketId;
    long m_LoginId, m_TranId;
    string m_Login, m_LoginDb, m_Db;
    bool m_Admin, m_InTran;
    SqliteConnection m_Conn;

    public void Run()
    {
        W = new BinaryWriter(m_Buf);
        try
        {
            while (Receive(out byte type, out byte status))
            {
                if (m_Conn == null && type != 0x12 && type != 0x10) return;
                // Both reset flags roll back an open transaction and return to the login database.
                // That includes RESETCONNECTIONSKIPTRAN, which in SQL Server leaves the
                // transaction open.
                if ((status & 0x18) != 0 && m_Conn != null) ResetConnection();
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: if (!Login()) { Send(); return; } break;
                    case 0x01: SkipHeaders(); Request(() => Batch(Encoding.Unicode.GetString(m_In, m_Pos, m_In.Length - m_Pos), null), false); break;
                    case 0x03: SkipHeaders(); Request(Rpc, true); break;
                    case 0x0E: SkipHeaders(); Request(TransactionRequest, false); break;
                    case 0x06: Done(0xFD, 0x20, 0, 0); break;
                    default: Request(() => throw new SqlError(4014, $"Packet type {type} is not supported."), false); break;
                }
                Send();
            }
        }
        catch (Exception e) when (e is IOException || e is EndOfStreamException || e is ObjectDisposedException)
        {
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"session {spid} closed: {e}");
        }
        finally
        {
            m_Conn?.Dispose();
            client.Dispose();
        }
    }

    #region Packets
    bool Receive(out byte type, out byte status)
    {
        var hdr = new byte[8];
        var body = new MemoryStream();
        type = status = 0;
        do
        {
            if (m_Net.ReadAtLeast(hdr, 8, false) < 8) return false;
            if (body.Length == 0) { type = hdr[0]; status = hdr[1]; }
            var part = new byte[(hdr[2] << 8 | hdr[3]) - 8];
            m_Net.ReadExactly(part);
            body.Write(part);
        } while ((hdr[1] & 1) == 0);
        m_In = body.ToArray();
        m_Pos = 0;
        return true;
    }

    void Send()
    {
        var data = m_Buf.ToArray();
        m_Buf.SetLength(0);
        int off = 0;
        do
        {
            int n = Math.Min(m_PacketSize - 8, data.Length - off);
            var p = new byte[n + 8];
            p[0] = 4;
            p[1] = (byte)(off + n >= data.Length ? 1 : 0);
            p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
            p[4] = (byte)(spid >> 8); p[5] = (byte)spid;
            p[6] = ++m_PacketId;
            Buffer.BlockCopy(data, off, p, 8, n);
            m_Net.Write(p);
            off += n;
        } while (off < data.Length);
    }

    byte U8() => m_In[m_Pos++];
    ushort U16() { m_Pos += 2; return BitConverter.ToUInt16(m_In, m_Pos - 2); }
    uint U32() { m_Pos += 4; return BitConverter.ToUInt32(m_In, m_Pos - 4); }
    byte[] Bytes(int n) { m_Pos += n; return m_In[(m_Pos - n)..m_Pos]; }
    string Utf16(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    void SkipHeaders() => m_Pos = (int)U32(); // ALL_HEADERS (transaction descriptor): one connection has one transaction
    #endregion

    #region Login
    void PreLogin()
    {
        // options VERSION (9.0.5000), ENCRYPTION = NOT_SUP, INSTOPT, MARS off
        W.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF });
        W.Write(new byte[] { 9, 0, 0x13, 0x88, 0, 0, 2, 0, 0 });
    }

    bool Login()
    {
        int Word(int at) => BitConverter.ToUInt16(m_In, at);
        string Field(int at) => Encoding.Unicode.GetString(m_In, Word(at), Word(at + 2) * 2);
        string user = Field(40), db = Field(68);
        var pw = m_In[Word(44)..(Word(44) + Word(46) * 2)];
        for (int i = 0; i < pw.Length; i++)
        {
            int b = pw[i] ^ 0xA5;
            pw[i] = (byte)(b << 4 | b >> 4);
        }
        var login = catalog.Check(user, Encoding.Unicode.GetString(pw));
        string failed = $"Login failed for user '{user}'.";
        if (login == null) return LoginError(null, failed);
        (m_LoginId, m_Login, m_Admin) = login.Value;
        m_LoginDb = db.Length == 0 ? "master" : db;
        try
        {
            UseDatabase(m_LoginDb);
        }
        catch (SqlError)
        {
            return LoginError($"Cannot open database \"{m_LoginDb}\" requested by the login. The login failed.", failed);
        }
        Env(7, Collation, Array.Empty<byte>());
        Env(2, "us_english", "");
        Token(0xAD, b =>
        {
            b.Write((byte)1);
            b.Write(new byte[] { 0x74, 0, 0, 4 }); // TDS 7.4
            BVar(b, "SQL Server stand-in");
            b.Write(new byte[] { 9, 0, 0x13, 0x88 }); // 9.00.5000: CheckServerVersion wants 9 or more
        });
        int size = Math.Clamp((int)BitConverter.ToUInt32(m_In, 8), 512, 32767);
        Env(4, size.ToString(), m_PacketSize.ToString());
        Done(0xFD, 0, 0, 0);
        m_PacketSize = size;
        return true;
    }

    bool LoginError(string cannotOpen, string failed)
    {
        if (cannotOpen != null) Error(4060, cannotOpen, 11);
        Error(18456, failed, 14);
        Done(0xFD, 2, 0, 0);
        return false;
    }

    void UseDatabase(string name)
    {
        string file = catalog.PathOf(name) ?? throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        name = Path.GetFileNameWithoutExtension(file);
        if (!m_Admin && !catalog.HasAccess(name, m_Login))
            throw new SqlError(916, $"The server principal \"{m_Login}\" is not able to access the database \"{name}\" under the current security context.", 14);
        var conn = Catalog.Open(file);
        conn.CreateFunction("getdate", () => Canon(DateTime.Now));
        conn.CreateFunction("suser_sname", () => m_Login);
        // database_principal_id() returns the login's id from the catalog, not a database user id.
        // is_srvrolemember knows only sysadmin, dbcreator and securityadmin, each answered by the
        // admin flag, and other roles such as serveradmin give NULL, unlike SQL Server.
        conn.CreateFunction("database_principal_id", () => m_LoginId);
        conn.CreateFunction("is_srvrolemember", (string role) =>
            role?.ToLowerInvariant() is "sysadmin" or "dbcreator" or "securityadmin" ? (m_Admin ? 1 : 0) : (int?)null);
        m_Conn?.Dispose();
        m_Conn = conn;
        Env(1, name, m_Db ?? "master");
        m_Db = name;
        // Switching databases opens a new SQLite connection and disposes the old one, so an open
        // transaction is lost, whereas SQL Server keeps it across USE.
        m_InTran = false;
    }

    void ResetConnection()
    {
        if (m_InTran) Exec("ROLLBACK");
        m_InTran = false;
        if (!m_Db.Equals(m_LoginDb, StringComparison.OrdinalIgnoreCase)) UseDatabase(m_LoginDb);
        Env(18, "", "");
    }
    #endregion

    #region Requests
    /// <summary>Runs one request and ends it with DONE (batch) or RETURNSTATUS and DONEPROC (RPC); errors go as ERROR tokens.</summary>
    void Request(Action body, bool inProc)
    {
        m_InProc = inProc;
        m_LastDone = -1;
        bool failed = false;
        try
        {
            body();
        }
        catch (Exception e)
        {
            var err = e as SqlError ?? Translate(e);
            Error(err.Number, err.Message, err.Class);
            failed = true;
        }
        if (inProc)
        {
            W.Write((byte)0x79);
            W.Write(failed ? 1 : 0);
            Done(0xFE, failed ? 2 : 0, 0, 0);
        }
        else if (failed || m_LastDone < 0) Done(0xFD, failed ? 2 : 0, 0, 0);
        else m_Buf.GetBuffer()[m_LastDone] &= 0xFE; // the last DONE has no DONE_MORE
    }

    static SqlError Translate(Exception e)
    {
        string m = e.Message;
        // SQLite errors get SQL Server numbers by matching their message text, anything unmatched
        // becomes 50000, and the message stays SQLite's own.
        int n = m.Contains("no such table") ? 208 : m.Contains("no such column") ? 207 : m.Contains("UNIQUE constraint") ? 2627
            : m.Contains("FOREIGN KEY") ? 547 : m.Contains("syntax error") || m.Contains("incomplete input") ? 102
            : m.Contains("Must add values") ? 137 : 50000;
        return new SqlError(n, m);
    }

    void Rpc()
    {
        ushort n = U16();
        // A procedure given by id maps only id 10 to sp_executesql; every other id becomes "?",
        // which Proc rejects with 2812.
        string proc = n == 0xFFFF ? (U16() == 10 ? "sp_executesql" : "?") : Utf16(n);
        U16(); // option flags
        var ps = new List<(string Name, object Value)>();
        while (m_Pos < m_In.Length && m_In[m_Pos] != 0x80 && m_In[m_Pos] != 0xFF)
        {
            string name = Utf16(U8());
            // Status flags are ignored, so OUTPUT parameters are never sent back, unlike SQL
            // Server, which returns them as RETURNVALUE tokens.
            U8(); // status flags
            ps.Add((name, Param()));
        }
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            Proc(proc, ps.Select(p => p.Value).ToList());
            return;
        }
        var pars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        // The first parameter is the statement and the second holds its parameter declarations,
        // which are skipped. Values keep the types they arrived in, converted by ToSqlite, rather
        // than being cast to the declared types.
        foreach (var p in ps.Skip(2)) pars[p.Name] = ToSqlite(p.Value);
        Batch((string)ps[0].Value, pars);
    }

    /// <summary>Reads TYPE_INFO and value of one RPC parameter.</summary>
    object Param()
    {
        byte type = U8();
        switch (type)
        {
            case 0x26: case 0x6D: case 0x68: case 0x6F: case 0x6E: case 0x24: // INTN FLTN BITN DATETIMN MONEYN GUID
            {
                U8();
                int len = U8();
                if (len == 0) return null;
                var b = Bytes(len);
                return type switch
                {
                    0x26 => len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b) : len == 4 ? BitConverter.ToInt32(b) : BitConverter.ToInt64(b),
                    0x6D => len == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
                    0x68 => b[0] != 0,
                    0x6F => len == 4 ? Epoch.AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))
                        : Epoch.AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3)),
                    0x6E => (len == 4 ? BitConverter.ToInt32(b) : (long)BitConverter.ToInt32(b) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m,
                    _ => new Guid(b).ToString(),
                };
            }
            case 0x6A: case 0x6C: // DECIMALN NUMERICN
            {
                U8(); U8();
                int scale = U8(), len = U8();
                if (len == 0) return null;
                int sign = U8() == 1 ? 1 : -1;
                return sign * (decimal)new BigInteger(Bytes(len - 1), true) / (decimal)Math.Pow(10, scale);
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: // NVARCHAR NCHAR VARCHAR CHAR
            {
                int max = U16();
                U32(); U8(); // collation
                var enc = type is 0xE7 or 0xEF ? Encoding.Unicode : Encoding.Latin1;
                if (max != 0xFFFF)
                {
                    int len = U16();
                    return len == 0xFFFF ? null : enc.GetString(Bytes(len));
                }
                if (BitConverter.ToUInt64(m_In, m_Pos) == ulong.MaxValue) { m_Pos += 8; return null; }
                m_Pos += 8;
                var data = new MemoryStream();
                for (uint chunk; (chunk = U32()) != 0;) data.Write(Bytes((int)chunk));
                return enc.GetString(data.ToArray());
            }
            case 0x63: case 0x23: // NTEXT TEXT
            {
                U32(); U32(); U8();
                uint len = U32();
                return len == uint.MaxValue ? null : (type == 0x63 ? Encoding.Unicode : Encoding.Latin1).GetString(Bytes((int)len));
            }
            default:
                // Other types, among them binary, date, time and datetime2 parameters, are refused
                // here, where SQL Server accepts them.
                throw new SqlError(8016, $"Parameter type 0x{type:X2} is not supported by the SQL Server stand-in.");
        }
    }

    static object ToSqlite(object v) => v switch
    {
        DateTime d => Canon(d),
        decimal m => (double)m,
        bool b => b ? 1L : 0L,
        float f => (double)f,
        byte or short or int => Convert.ToInt64(v),
        _ => v ?? DBNull.Value,
    };

    void TransactionRequest()
    {
        ushort req = U16();
        if (req == 5)
        {
            Begin();
        }
        else if (req == 7 || req == 8)
        {
            if (!m_InTran) throw new SqlError(req == 7 ? 3902 : 3903, $"The {(req == 7 ? "COMMIT" : "ROLLBACK")} TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            Exec(req == 7 ? "COMMIT" : "ROLLBACK");
            m_InTran = false;
            Env((byte)(req == 7 ? 9 : 10), Array.Empty<byte>(), BitConverter.GetBytes(m_TranId));
            Utf16(U8()); // transaction name
            if (m_Pos < m_In.Length && U8() == 1) Begin();
        }
        else throw new SqlError(3933, $"Transaction request {req} is not supported by the SQL Server stand-in.");
        Done(0xFD, 1, 0, 0);
    }

    void Begin()
    {
        if (m_InTran) throw new SqlError(3902, "A transaction is already open on this connection.");
        Exec("BEGIN");
        m_InTran = true;
        m_TranId = (long)spid << 32 | (uint)(m_TranId + 1);
        Env(8, BitConverter.GetBytes(m_TranId), Array.Empty<byte>());
    }
    #endregion

    #region Tokens
    void Token(byte token, Action<BinaryWriter> body)
    {
        var ms = new MemoryStream();
        body(new BinaryWriter(ms));
        W.Write(token);
        W.Write((ushort)ms.Length);
        W.Write(ms.ToArray());
    }

    static void BVar(BinaryWriter b, string s)
    {
        b.Write((byte)s.Length);
        b.Write(Encoding.Unicode.GetBytes(s));
    }

    void Env(byte type, string now, string old) => Token(0xE3, b => { b.Write(type); BVar(b, now); BVar(b, old); });

    void Env(byte type, byte[] now, byte[] old) => Token(0xE3, b =>
    {
        b.Write(type);
        b.Write((byte)now.Length); b.Write(now);
        b.Write((byte)old.Length); b.Write(old);
    });

    void Error(int number, string message, byte severity) => Token(0xAA, b =>
    {
        b.Write(number);
        b.Write((byte)1);
        b.Write(severity);
        b.Write((ushort)message.Length);
        b.Write(Encoding.Unicode.GetBytes(message));
        BVar(b, "STANDIN");
        BVar(b, "");
        b.Write(1);
    });

    /// <summary>Writes DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF); status 1 = more, 2 = error, 0x10 = count.</summary>
    void Done(int token, int status, int command, long count)
    {
        W.Write((byte)token);
        m_LastDone = m_Buf.Position;
        W.Write((ushort)status);
        W.Write((ushort)command);
        W.Write(count);
    }
    #endregion
}
