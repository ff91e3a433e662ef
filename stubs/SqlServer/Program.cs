// Stand-in for Microsoft SQL Server, used here because SQL Server can't be had on these machines.
// A TDS 7.4 endpoint on 127.0.0.1 good enough for System.Data.SqlClient (Mono): PRELOGIN without encryption,
// LOGIN7, SQL batches, RPC sp_executesql with parameters, transaction requests, ERROR tokens. Each statement is
// parsed as T-SQL (ScriptDom), translated to SQLite (Translator.cs) and really executed on a SQLite file (Engine.cs).
// Usage: SqlServerStandIn --port 14330 --data selsario.db --schema schema.sql  (schema runs when the file is new/empty)
using System.Net;
using System.Net.Sockets;
using System.Text;

static class Program
{
    static int Main(string[] args)
    {
        int port = 14330; string data = "selsario.db", schema = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
            switch (args[i])
            {
                case "--port": port = int.Parse(args[i + 1]); break;
                case "--data": data = args[i + 1]; break;
                case "--schema": schema = args[i + 1]; break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(data)));
        var db = new Db(Path.GetFullPath(data));
        db.Init(schema);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"listening on 127.0.0.1:{port}");
        Console.Out.Flush();
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Tds(client, db).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>Token stream writer (little-endian TDS tokens).</summary>
class Tw
{
    public readonly MemoryStream S = new MemoryStream();
    public static readonly byte[] Coll = { 0x04, 0x08, 0xD0, 0x00, 0x00 }; // Chinese_PRC_CI_AS (LCID 0x804, CI, AS, KS, WS)
    public void B(int b) => S.WriteByte((byte)b);
    public void U16(int v) { B(v); B(v >> 8); }
    public void I32(int v) => S.Write(BitConverter.GetBytes(v));
    public void I64(long v) => S.Write(BitConverter.GetBytes(v));
    public void Bytes(byte[] b) => S.Write(b);
    public void BVar(string s) { B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void USVar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void Token(int tok, Action<Tw> body)
    {
        var t = new Tw(); body(t); B(tok); U16((int)t.S.Length); t.S.WriteTo(S);
    }
    public void Env(int type, string nv, string ov) => Token(0xE3, t => { t.B(type); t.BVar(nv); t.BVar(ov); });
    public void Done(int status, int curcmd, long rows, int tok = 0xFD) { B(tok); U16(status); U16(curcmd); I64(rows); }
    public void Error(int number, int cls, string msg, string server) => Token(0xAA, t =>
    {
        t.I32(number); t.B(1); t.B(cls); t.USVar(msg.Length > 2000 ? msg[..2000] : msg); t.BVar(server); t.BVar(""); t.I32(1);
    });
}

/// <summary>One client connection: packet framing and the TDS message types SqlClient sends.</summary>
class Tds
{
    readonly TcpClient client; readonly NetworkStream ns; readonly Db db; Session session;
    const int PacketSize = 4096;
    public Tds(TcpClient c, Db d) { client = c; ns = c.GetStream(); db = d; }

    bool ReadFull(byte[] buf, int n)
    {
        int got = 0;
        while (got < n) { int r = ns.Read(buf, got, n - got); if (r <= 0) return false; got += r; }
        return true;
    }

    (int type, byte[] data) ReadMessage()
    {
        var ms = new MemoryStream(); var hdr = new byte[8]; int type = -1;
        while (true)
        {
            if (!ReadFull(hdr, 8)) return (-1, null);
            if ((hdr[1] & 0x08) != 0 && ms.Length == 0) session?.Reset(); // RESETCONNECTION from the client's pool
            type = hdr[0]; int len = (hdr[2] << 8) | hdr[3];
            var body = new byte[len - 8];
            if (!ReadFull(body, body.Length)) return (-1, null);
            ms.Write(body);
            if ((hdr[1] & 1) != 0) return (type, ms.ToArray());
        }
    }

    void Send(int type, Tw w)
    {
        var p = w.S.ToArray(); int pos = 0, id = 1;
        do
        {
            int n = Math.Min(PacketSize - 8, p.Length - pos);
            var pkt = new byte[n + 8];
            pkt[0] = (byte)type; pkt[1] = (byte)(pos + n >= p.Length ? 1 : 0);
            pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8); pkt[6] = (byte)id++;
            Array.Copy(p, pos, pkt, 8, n);
            ns.Write(pkt); pos += n;
        } while (pos < p.Length);
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, data) = ReadMessage();
                if (type < 0) break;
                var w = new Tw();
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: Login(data, w); break;
                    case 0x01: session.Batch(Encoding.Unicode.GetString(data, Hdr(data), data.Length - Hdr(data)), null, w); break;
                    case 0x03: Rpc(data, w); break;
                    case 0x0E: session.TransMgr(data, Hdr(data), w); break;
                    case 0x06: w.Done(0x20, 0, 0); break;
                    default: w.Error(4002, 16, "unsupported TDS message " + type, Db.Server); w.Done(2, 0, 0); break;
                }
                Send(4, w);
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { session?.Dispose(); client.Close(); }
    }

    static int Hdr(byte[] d) => d.Length >= 4 && BitConverter.ToInt32(d, 0) is int n && n >= 4 && n <= d.Length && n < 1000 ? n : 0;

    void PreLogin(Tw w)
    {
        // VERSION 15.0.4000, ENCRYPTION = not supported, INSTOPT ok, THREADID empty, MARS off
        var opts = new (int tok, byte[] v)[] { (0, new byte[] { 15, 0, 0x0F, 0xA0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, Array.Empty<byte>()), (4, new byte[] { 0 }) };
        int off = opts.Length * 5 + 1; var body = new MemoryStream();
        foreach (var (tok, v) in opts)
        {
            w.B(tok); w.B((off + (int)body.Length) >> 8); w.B(off + (int)body.Length); w.B(v.Length >> 8); w.B(v.Length); body.Write(v);
        }
        w.B(0xFF); body.WriteTo(w.S);
    }

    void Login(byte[] d, Tw w)
    {
        // Only the database name is read from the login record. The user name and password are
        // never checked, and an empty name falls back to a fixed database. SQL Server, by
        // contrast, authenticates the login and rejects a bad one with error 18456.
        int ib = BitConverter.ToUInt16(d, 68), cch = BitConverter.ToUInt16(d, 70);
        string dbName = cch > 0 ? Encoding.Unicode.GetString(d, ib, cch * 2) : "SelsaRio";
        session = new Session(db, dbName);
        w.Env(1, dbName, "master");
        w.Token(0xE3, t => { t.B(7); t.B(5); t.Bytes(Tw.Coll); t.B(0); });
        w.Env(2, "简体中文", "");
        w.Token(0xAD, t => { t.B(1); t.Bytes(new byte[] { 0x74, 0, 0, 4 }); t.BVar("Microsoft SQL Server"); t.Bytes(new byte[] { 15, 0, 0x0F, 0xA0 }); });
        w.Env(4, PacketSize.ToString(), PacketSize.ToString());
        w.Done(0, 0, 0);
    }

    // RPC: only sp_executesql (ProcID 10 or by name); parameters decoded from TYPE_INFO.
    void Rpc(byte[] d, Tw w)
    {
        int i = Hdr(d);
        int nl = BitConverter.ToUInt16(d, i); i += 2; string proc;
        if (nl == 0xFFFF) { proc = BitConverter.ToUInt16(d, i) == 10 ? "sp_executesql" : "proc" + BitConverter.ToUInt16(d, i); i += 2; }
        else { proc = Encoding.Unicode.GetString(d, i, nl * 2); i += nl * 2; }
        i += 2; // option flags
        var ps = new List<Param>();
        while (i < d.Length && d[i] != 0x80 && d[i] != 0xFF)
        {
            int pl = d[i++]; string name = Encoding.Unicode.GetString(d, i, pl * 2); i += pl * 2;
            int status = d[i++];
            ps.Add(ReadParam(d, ref i, name, (status & 1) != 0));
        }
        // Only sp_executesql runs. Any other procedure, whether named or given by ProcID, gets
        // error 2812 as if it did not exist, whereas SQL Server runs any stored procedure that
        // exists.
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || ps.Count == 0)
        {
            w.Error(2812, 16, $"找不到存储过程 '{proc}'。", Db.Server); w.Done(2, 0, 0, 0xFE); return;
        }
        string sql = ps[0].Value as string ?? "";
        // The second argument, the parameter declaration string, is skipped. The declared types
        // are therefore neither checked nor applied, as they would be in SQL Server.
        session.Batch(sql, ps.Skip(2).ToList(), w);
    }

    static Param ReadParam(byte[] d, ref int i, string name, bool output)
    {
        var p = new Param { Name = name, Output = output };
        int t = d[i++]; p.Type = t;
        // Non-Unicode text parameters (varchar, char and text) are decoded with code page 936, and
        // the collation bytes sent with them are skipped. SQL Server decodes such data by that
        // collation.
        Encoding enc = Encoding.GetEncoding(936);
        switch (t)
        {
            case 0x26: case 0x6D: case 0x6F: case 0x68: case 0x6E: case 0x24: case 0x30: case 0x32: case 0x34: case 0x38: case 0x3A: case 0x3B: case 0x3C: case 0x3D: case 0x3E: case 0x7A: case 0x7F:
                {
                    if (t == 0x26 || t == 0x6D || t == 0x6F || t == 0x68 || t == 0x6E || t == 0x24) i++;
                    int n = t switch { 0x30 => 1, 0x32 => 1, 0x34 => 2, 0x38 => 4, 0x3A => 4, 0x3B => 4, 0x3C => 8, 0x3D => 8, 0x3E => 8, 0x7A => 4, 0x7F => 8, _ => d[i++] };
                    if (n == 0) break;
                    var v = d.AsSpan(i, n); i += n;
                    p.Value = t switch
                    {
                        0x6D or 0x3B or 0x3E => n == 4 ? (double)BitConverter.ToSingle(v) : BitConverter.ToDouble(v),
                        0x6F or 0x3D or 0x3A => Val.FromTdsDate(v),
                        0x24 => new Guid(v).ToString(),
                        0x6E or 0x3C or 0x7A => (n == 4 ? BitConverter.ToInt32(v) : ((long)BitConverter.ToInt32(v) << 32) | BitConverter.ToUInt32(v[4..])) / 10000.0,
                        _ => n == 1 ? v[0] : n == 2 ? BitConverter.ToInt16(v) : n == 4 ? BitConverter.ToInt32(v) : BitConverter.ToInt64(v)
                    };
                    if (p.Value is double dv && (t == 0x6E || t == 0x3C || t == 0x7A)) p.Value = (decimal)dv;
                    break;
                }
            case 0x6A: case 0x6C:
                {
                    i++; p.Prec = d[i++]; p.Scale = d[i++]; int n = d[i++];
                    if (n == 0) break;
                    var mag = new System.Numerics.BigInteger(d.AsSpan(i + 1, n - 1), isUnsigned: true);
                    decimal v = (decimal)mag / (decimal)Math.Pow(10, p.Scale); if (d[i] == 0) v = -v;
                    p.Value = v; i += n; break;
                }
            case 0x28: case 0x29: case 0x2A: case 0x2B:
                {
                    int scale = t != 0x28 ? d[i++] : 0;
                    int n = d[i++]; if (n == 0) break;
                    var v = d.AsSpan(i, n); i += n;
                    if (t == 0x28 || t == 0x2A)
                    {
                        int days = v[n - 3] | (v[n - 2] << 8) | (v[n - 1] << 16);
                        var dt = new DateTime(1, 1, 1).AddDays(days);
                        if (t == 0x2A) { long ticks = 0; for (int k = n - 4; k >= 0; k--) ticks = (ticks << 8) | v[k]; dt = dt.AddTicks(ticks * (long)Math.Pow(10, 7 - scale)); }
                        p.Value = Val.DateText(dt);
                    }
                    break;
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                {
                    int max = BitConverter.ToUInt16(d, i); i += 2;
                    if (t != 0xA5 && t != 0xAD) i += 5;
                    byte[] raw;
                    if (max == 0xFFFF)
                    {
                        long total = BitConverter.ToInt64(d, i); i += 8;
                        if (total == -1) break;
                        var ms = new MemoryStream();
                        while (true) { int cl = BitConverter.ToInt32(d, i); i += 4; if (cl == 0) break; ms.Write(d, i, cl); i += cl; }
                        raw = ms.ToArray();
                    }
                    else
                    {
                        int n = BitConverter.ToUInt16(d, i); i += 2;
                        if (n == 0xFFFF) break;
                        raw = d.AsSpan(i, n).ToArray(); i += n;
                    }
                    p.Value = t is 0xE7 or 0xEF ? Encoding.Unicode.GetString(raw) : t is 0xA7 or 0xAF ? enc.GetString(raw) : raw;
                    break;
                }
            case 0x23: case 0x63: case 0x22:
                {
                    i += 4; if (t != 0x22) i += 5;
                    int n = BitConverter.ToInt32(d, i); i += 4;
                    if (n == -1) break;
                    var raw = d.AsSpan(i, n).ToArray(); i += n;
                    p.Value = t == 0x63 ? Encoding.Unicode.GetString(raw) : t == 0x23 ? enc.GetString(raw) : raw;
                    break;
                }
            // A parameter type not handled here, such as xml or a table-valued parameter, throws.
            // Run logs the exception and then closes the connection, whereas SQL Server accepts
            // these types.
            default: throw new NotSupportedException("parameter type 0x" + t.ToString("x"));
        }
        return p;
    }
}

class Param { public string Name; public bool Output; public int Type, Prec = 38, Scale; public object Value; }
