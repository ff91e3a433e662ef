// SQLite side of the stand-in: database file, schema cache, T-SQL built-in functions as SQLite functions,
// statement execution and encoding of result sets as TDS tokens with SQL Server column types.
using System.Globalization;
using System.Numerics;
using System.Text;
using Microsoft.Data.Sqlite;

/// <summary>
/// Runs T-SQL batches against one SQLite file, one Session per login. Db opens connections with the
/// T-SQL functions and catalog views registered, and caches each table's column types once Init or
/// Reload has run. Session translates a batch into statements, runs them in order and writes TDS
/// tokens. Col picks each result column's SQL Server type.
/// </summary>
class Db
{
    public const string Server = "SELSARIO";
    readonly string path;
    readonly Dictionary<string, Dictionary<string, string>> tables = new(StringComparer.OrdinalIgnoreCase);
    public Db(string p) { path = p; }

    public SqliteConnection Open(string dbName)
    {
        var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, DefaultTimeout = 30 }.ToString());
        c.Open();
        Funcs.Register(c, dbName);
        // Here sysobjects lists only tables, each with type 'U' and its SQLite rowid as id; SQL
        // Server's sysobjects also lists views, procedures, constraints and other objects.
        Exec(c, "PRAGMA busy_timeout=30000;" +
            "CREATE TEMP VIEW sysobjects AS SELECT rowid AS id, name COLLATE TSQL AS name, 'U' AS xtype, 'U' AS type FROM main.sqlite_master WHERE type='table';" +
            "CREATE TEMP VIEW syscolumns AS SELECT m.rowid AS id, p.name COLLATE TSQL AS name, p.cid + 1 AS colid FROM main.sqlite_master m JOIN pragma_table_xinfo(m.name) p WHERE m.type='table';" +
            // Full-text search is installed and every table indexed: CONTAINS runs on any column (tsql_contains).
            "CREATE TEMP VIEW fulltext_indexes AS SELECT id AS object_id, 1 AS is_enabled, 1 AS has_crawl_completed FROM sysobjects");
        return c;
    }

    static void Exec(SqliteConnection c, string sql) { using var cmd = c.CreateCommand(); cmd.CommandText = sql; cmd.ExecuteNonQuery(); }

    public void Init(string schemaPath)
    {
        using var c = Open("SelsaRio");
        Exec(c, "PRAGMA journal_mode=WAL");
        using (var cmd = c.CreateCommand())
        {
            cmd.CommandText = "SELECT name FROM sqlite_master WHERE type='table'";
            using var r = cmd.ExecuteReader();
            while (r.Read()) tables[r.GetString(0)] = null;
        }
        foreach (var t in tables.Keys.ToList()) Reload(c, t);
        if (tables.Count > 0 || schemaPath == null) return;
        var tr = new Translator(this);
        Exec(c, "BEGIN");
        foreach (var s in tr.Translate(File.ReadAllText(schemaPath)))
        {
            Exec(c, s.Sql);
            if (s.Ddl != null) Reload(c, s.Ddl);
        }
        Exec(c, "COMMIT");
    }

    public void Reload(SqliteConnection c, string table)
    {
        var cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using var cmd = c.CreateCommand();
        cmd.CommandText = "SELECT name, type FROM pragma_table_xinfo($t)";
        cmd.Parameters.AddWithValue("$t", table);
        using (var r = cmd.ExecuteReader()) while (r.Read()) cols[r.GetString(0)] = r.GetString(1);
        lock (tables) tables[table] = cols;
    }

    public string ColType(string table, string col)
    {
        lock (tables) return table != null && tables.TryGetValue(table, out var t) && t != null && t.TryGetValue(col, out var ty) ? ty : null;
    }

    public string AnyColType(string col)
    {
        lock (tables) foreach (var t in tables.Values) if (t != null && t.TryGetValue(col, out var ty)) return ty;
        return null;
    }
}

/// <summary>One login: its own SQLite connection, runs batches and writes the answer tokens.</summary>
class Session : IDisposable
{
    readonly Db db; readonly SqliteConnection c; readonly Translator tr;
    static long tranId;
    byte[] tran;
    public Session(Db d, string dbName) { db = d; c = d.Open(dbName); tr = new Translator(d); }
    public void Reset() { try { if (tran != null) Run("ROLLBACK"); } catch { } tran = null; }
    public void Dispose() { Reset(); c.Dispose(); }

    void Run(string sql) { using var cmd = c.CreateCommand(); cmd.CommandText = sql; cmd.ExecuteNonQuery(); }

    public void TransMgr(byte[] d, int i, Tw w)
    {
        // Only begin (5), commit (7) and rollback (8) act; any other request, such as a savepoint,
        // just gets a DONE, and the isolation level sent with a begin is ignored, whereas SQL
        // Server carries these out.
        int req = BitConverter.ToUInt16(d, i);
        try
        {
            if (req == 5)
            {
                // BEGIN IMMEDIATE takes SQLite's single database write lock, so another session's
                // write waits up to the busy timeout; SQL Server's row and page locks let writes
                // to different rows proceed together.
                Run("BEGIN IMMEDIATE"); tran = BitConverter.GetBytes(Interlocked.Increment(ref tranId));
                w.Token(0xE3, t => { t.B(8); t.B(8); t.Bytes(tran); t.B(0); });
            }
            else if (req == 7 || req == 8)
            {
                if (tran != null) Run(req == 7 ? "COMMIT" : "ROLLBACK");
                var old = tran ?? new byte[8]; tran = null;
                w.Token(0xE3, t => { t.B(req == 7 ? 9 : 10); t.B(0); t.B(8); t.Bytes(old); });
            }
            w.Done(0, 0, 0);
        }
        catch (Exception e) { w.Error(3902, 16, e.Message, Db.Server); w.Done(2, 0, 0); }
    }

    public void Batch(string sql, List<Param> ps, Tw w)
    {
        bool rpc = ps != null, failed = false;
        try
        {
            // The first failing statement ends the batch here, while SQL Server, for
            // statement-level errors without XACT_ABORT, goes on with the next statement.
            foreach (var s in tr.Translate(sql)) Exec(s, ps, w, rpc);
        }
        catch (Exception e)
        {
            failed = true;
            if (tran == null) try { Run("ROLLBACK"); } catch { } // a transaction the batch began (SET XACT_ABORT ON)
            var (num, msg) = e is SqlErr se ? (se.Number, se.Message) : Describe(e);
            w.Error(num, 16, msg, Db.Server);
        }
        if (!rpc) { w.Done(failed ? 2 : 0, 0, 0); return; }
        w.B(0x79); w.I32(failed ? 1 : 0);
        int ord = 0;
        foreach (var p in ps)
        {
            ord++;
            if (!p.Output) continue;
            w.B(0xAC); w.U16(ord); w.BVar(p.Name); w.B(1); w.I32(0); w.U16(1);
            // Output parameters return only as decimal, bigint, datetime or nvarchar, so an int
            // output (0x26) goes back as an 8-byte bigint rather than its declared type and
            // length.
            var col = new Col { K = p.Type is 0x6A or 0x6C ? K.Dec : p.Type is 0x26 ? K.BigInt : p.Type is 0x6F ? K.Date : K.Str, Scale = p.Scale };
            col.Meta(w); col.Write(w, p.Value);
        }
        w.Done(failed ? 2 : 0, 0, 0, 0xFE);
    }

    static (int, string) Describe(Exception e)
    {
        var m = e.Message;
        var x = System.Text.RegularExpressions.Regex.Match(m, "no such (table|column): ([^']+)");
        if (x.Success) return x.Groups[1].Value == "table" ? (208, $"对象名 '{x.Groups[2].Value}' 无效。") : (207, $"列名 '{x.Groups[2].Value}' 无效。");
        if (m.Contains("syntax error")) return (102, m);
        if (m.Contains("UNIQUE constraint")) return (2627, m);
        if (m.Contains("duplicate column name")) return (2705, m);
        var cv = System.Text.RegularExpressions.Regex.Match(m, "在将 .+? 时失败。|从数据类型 .+? 时出错。");
        if (cv.Success) return (cv.Value.StartsWith("在将") ? 245 : 8114, cv.Value);
        if (m.Contains("转换失败")) return (241, "从字符串转换日期和/或时间时，转换失败。");
        return (50000, m);
    }

    void Exec(Stmt s, List<Param> ps, Tw w, bool rpc)
    {
        int doneTok = rpc ? 0xFF : 0xFD;
        using var cmd = c.CreateCommand();
        cmd.CommandText = s.Sql;
        if (ps != null)
            foreach (var p in ps) cmd.Parameters.AddWithValue(p.Name.ToLowerInvariant(), Val.ToSqlite(p.Value));
        if (s.SetVar != null)
        {
            var v = cmd.ExecuteScalar();
            var p = ps?.Find(x => x.Name.Equals(s.SetVar, StringComparison.OrdinalIgnoreCase));
            if (p != null) p.Value = v is DBNull ? null : v;
            w.Done(1, 0xC1, 0, doneTok);
            return;
        }
        if (!s.Query)
        {
            int n = cmd.ExecuteNonQuery();
            if (s.Ddl != null) db.Reload(c, s.Ddl);
            w.Done(s.CurCmd != 0 ? 0x11 : 0x01, s.CurCmd, s.CurCmd != 0 ? n : 0, doneTok);
            return;
        }
        using var r = cmd.ExecuteReader();
        int fc = r.FieldCount;
        var cols = new Col[fc];
        for (int i = 0; i < fc; i++)
        {
            string decl = null;
            try { decl = r.GetDataTypeName(i); } catch { }
            cols[i] = new Col { Name = s.Names != null && i < s.Names.Length && s.Names[i] != null ? s.Names[i] : r.GetName(i), Decl = s.Hints != null && i < s.Hints.Length && s.Hints[i] != null ? s.Hints[i] : decl };
        }
        var rows = new List<object[]>();
        while (r.Read()) { var a = new object[fc]; r.GetValues(a); rows.Add(a); }
        // The declared type is used only when every value fits it, else the stored values decide;
        // SQL Server always reports the declared type.
        for (int i = 0; i < fc; i++) cols[i].Pick(rows, i);
        w.B(0x81); w.U16(fc);
        foreach (var col in cols) { w.I32(0); w.U16(1); col.Meta(w); w.BVar(col.Name); }
        foreach (var row in rows)
        {
            w.B(0xD1);
            for (int i = 0; i < fc; i++) cols[i].Write(w, row[i]);
        }
        w.Done(0x11, 0xC1, rows.Count, doneTok);
    }
}

enum K { Int, BigInt, Float, Dec, Bit, Date, Str, Bin }

/// <summary>A result column: SQL Server type picked from the declared type (or the translator's hint), checked against the values.</summary>
class Col
{
    public string Name, Decl; public K K; public int Scale;

    static K? FromDecl(string d)
    {
        if (string.IsNullOrEmpty(d) || d is "INTEGER" or "REAL" or "TEXT" or "BLOB") return null;
        d = d.ToLowerInvariant();
        if (d.Contains("bigint")) return K.BigInt;
        if (d.Contains("int")) return K.Int;
        if (d.StartsWith("bit")) return K.Bit;
        if (d.Contains("float") || d.Contains("real") || d.Contains("double")) return K.Float;
        if (d.Contains("dec") || d.Contains("numeric") || d.Contains("money")) return K.Dec;
        if (d.Contains("date") || d.Contains("time")) return K.Date;
        if (d.Contains("char") || d.Contains("text") || d.Contains("clob")) return K.Str;
        if (d.Contains("binary") || d.Contains("image") || d.Contains("blob")) return K.Bin;
        return null;
    }

    public void Pick(List<object[]> rows, int i)
    {
        var k = FromDecl(Decl);
        if (k != null && rows.All(r => Val.Fits(k.Value, r[i]))) K = k.Value;
        else
        {
            bool txt = false, real = false, blob = false, big = false, num = false;
            foreach (var r in rows)
                switch (r[i])
                {
                    case string: txt = true; break;
                    case double: real = true; break;
                    case byte[]: blob = true; break;
                    case long l: num = true; big |= l > int.MaxValue || l < int.MinValue; break;
                }
            K = blob ? K.Bin : txt ? K.Str : real ? K.Float : num ? (big ? K.BigInt : K.Int) : K.Str;
        }
        if (K == K.Dec)
        {
            var m = System.Text.RegularExpressions.Regex.Match(Decl ?? "", @",\s*(\d+)");
            Scale = m.Success ? int.Parse(m.Groups[1].Value) : Math.Min(10, rows.Select(r => Val.DecScale(r[i])).DefaultIfEmpty(0).Max());
        }
    }

    public void Meta(Tw w)
    {
        switch (K)
        {
            case K.Int: w.B(0x26); w.B(4); break;
            case K.BigInt: w.B(0x26); w.B(8); break;
            case K.Float: w.B(0x6D); w.B(8); break;
            // Precision is always 38 here, not the declared precision SQL Server reports.
            case K.Dec: w.B(0x6A); w.B(17); w.B(38); w.B(Scale); break;
            case K.Bit: w.B(0x68); w.B(1); break;
            // Date, time and datetime2 columns all go out as 8-byte datetime, rounded to 1/300
            // second, unlike SQL Server's own types for them.
            case K.Date: w.B(0x6F); w.B(8); break;
            // Strings are always nvarchar(max) and binaries varbinary(max), whatever length was
            // declared.
            case K.Str: w.B(0xE7); w.U16(0xFFFF); w.Bytes(Tw.Coll); break;
            case K.Bin: w.B(0xA5); w.U16(0xFFFF); break;
        }
    }

    public void Write(Tw w, object v)
    {
        if (v == null || v is DBNull)
        {
            if (K is K.Str or K.Bin) w.I64(-1); else w.B(0);
            return;
        }
        var inv = CultureInfo.InvariantCulture;
        switch (K)
        {
            case K.Int: w.B(4); w.I32((int)Val.Num(v)); break;
            case K.BigInt: w.B(8); w.I64((long)Val.Num(v)); break;
            case K.Float: w.B(8); w.S.Write(BitConverter.GetBytes((double)Val.Num(v))); break;
            case K.Bit: w.B(1); w.B(Val.Num(v) != 0 ? 1 : 0); break;
            case K.Date: w.B(8); w.Bytes(Val.ToTdsDate(Val.ParseDate(v).Value)); break;
            case K.Dec:
                {
                    var d = Math.Round(Val.Num(v), Scale);
                    var mag = BigInteger.Abs(new BigInteger(d * (decimal)Math.Pow(10, Scale)));
                    var b = new byte[16]; mag.TryWriteBytes(b, out _, isUnsigned: true);
                    w.B(17); w.B(d < 0 ? 0 : 1); w.Bytes(b); break;
                }
            default:
                {
                    var b = v as byte[] ?? (K == K.Bin ? Encoding.UTF8.GetBytes(Convert.ToString(v, inv)) : Encoding.Unicode.GetBytes(Val.Text(v)));
                    if (K == K.Str && v is byte[]) b = Encoding.Unicode.GetBytes(Encoding.UTF8.GetString(b));
                    w.I64(b.Length);
                    if (b.Length > 0) { w.I32(b.Length); w.Bytes(b); }
                    w.I32(0); break;
                }
        }
    }
}

/// <summary>Value conversions between SQLite storage, TDS and T-SQL semantics.</summary>
static class Val
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public static string DateText(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

    public static DateTime Date(object v) => ParseDate(v) ?? throw new FormatException("从字符串转换日期和/或时间时，转换失败。");

    public static DateTime? ParseDate(object v)
    {
        if (v is DateTime dt) return dt;
        if (v is long l) return new DateTime(1900, 1, 1).AddDays(l);
        if (v is not string s) return null;
        s = s.Trim();
        if (s == "") return new DateTime(1900, 1, 1);
        if (DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out dt)) return dt;
        if (DateTime.TryParse(s, new CultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces, out dt)) return dt;
        if (DateTime.TryParseExact(s, new[] { "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMM" }, Inv, DateTimeStyles.None, out dt)) return dt;
        return null;
    }

    public static decimal Num(object v) => v switch
    {
        long l => l,
        double d => (decimal)d,
        decimal m => m,
        bool b => b ? 1 : 0,
        string s => s.Trim() == "" ? 0 : decimal.Parse(s.Trim(), NumberStyles.Float, Inv),
        _ => throw new InvalidCastException()
    };

    public static bool IsNum(object v, out decimal d)
    {
        d = 0;
        if (v is long or double or decimal) { d = Num(v); return true; }
        return v is string s && (s.Trim() == "" || decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out d));
    }

    public static bool Fits(K k, object v)
    {
        if (v == null || v is DBNull) return true;
        switch (k)
        {
            case K.Str: return v is not byte[];
            case K.Bin: return v is byte[] || v is string;
            case K.Date: return v is string && ParseDate(v) != null;
            default:
                if (v is byte[] || !IsNum(v, out var d) || v is string s && s.Trim() == "") return false;
                return k switch { K.Int => d == Math.Truncate(d) && d >= int.MinValue && d <= int.MaxValue, K.BigInt => d == Math.Truncate(d) && d >= long.MinValue && d <= long.MaxValue, K.Bit => d == 0 || d == 1, _ => true };
        }
    }

    public static int DecScale(object v) => v is double d ? Math.Max(0, (d.ToString("R", Inv).Split('.') is var p && p.Length > 1 ? p[1].Length : 0)) : 0;

    public static string Text(object v) => v switch
    {
        double d => d.ToString("R", Inv),
        IFormattable f => f.ToString(null, Inv),
        _ => v.ToString()
    };

    public static object ToSqlite(object v) => v switch
    {
        null => DBNull.Value,
        decimal m => m == Math.Truncate(m) && Math.Abs(m) < long.MaxValue ? (object)(long)m : (double)m,
        bool b => b ? 1L : 0L,
        byte or short or int => Convert.ToInt64(v),
        _ => v
    };

    public static byte[] ToTdsDate(DateTime d)
    {
        var b = new byte[8];
        BitConverter.GetBytes((int)(d.Date - new DateTime(1900, 1, 1)).TotalDays).CopyTo(b, 0);
        BitConverter.GetBytes((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3)).CopyTo(b, 4);
        return b;
    }

    public static string FromTdsDate(ReadOnlySpan<byte> v)
    {
        if (v.Length == 4) return DateText(new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v)).AddMinutes(BitConverter.ToUInt16(v[2..])));
        return DateText(new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(v[4..]) / 0.3)));
    }
}

/// <summary>T-SQL built-ins registered as SQLite functions, and the TSQL collation (case-insensitive, trailing spaces ignored).</summary>
static class Funcs
{
    static bool Null(object o) => o == null || o is DBNull;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static void Register(SqliteConnection c, string dbName)
    {
        c.CreateCollation("TSQL", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
        c.CreateFunction("getdate", () => Val.DateText(DateTime.Now), false);
        c.CreateFunction("db_name", () => dbName, true);
        c.CreateFunction("tsql_version", () => "Microsoft SQL Server 2019 (RTM) - 15.0.4000.5 (stand-in on SQLite " + SQLitePCL.raw.sqlite3_libversion().utf8_to_string() + ")", true);
        c.CreateFunction("len", (object a) => Null(a) ? null : (object)(long)Val.Text(a).TrimEnd(' ').Length, true);
        c.CreateFunction("left", (object a, long n) => Null(a) ? null : Val.Text(a).Substring(0, (int)Math.Min(n, Val.Text(a).Length)), true);
        c.CreateFunction("tsql_add", (object a, object b) => Add(a, b), true);
        c.CreateFunction("tsql_date", (object a) => Null(a) ? null : Val.DateText(Val.Date(a)), true);
        c.CreateFunction("tsql_int", (object a) => Null(a) ? null : Val.IsNum(a, out var d) ? (long)d : a, true);
        c.CreateFunction("tsql_num", (object a) => Null(a) ? null : Val.IsNum(a, out var d) ? (double)d : a, true);
        c.CreateFunction("tsql_to_int", (object a, string type) => Null(a) ? null : Val.IsNum(a, out var d) && d == Math.Truncate(d) ? (object)(long)d
            : type == "bit" && bool.TryParse(Val.Text(a).Trim(), out var b) ? (b ? 1L : 0L) : throw new FormatException($"在将 varchar 值 '{Val.Text(a)}' 转换成数据类型 {type} 时失败。"), true);
        c.CreateFunction("tsql_to_num", (object a, string type) => Null(a) ? null : Val.IsNum(a, out var d) ? (object)(double)d : throw new FormatException($"从数据类型 varchar 转换为 {type} 时出错。"), true);
        c.CreateFunction("fulltextserviceproperty", (string p) => p?.Trim().Equals("IsFullTextInstalled", StringComparison.OrdinalIgnoreCase) == true ? (object)1L : null, true);
        c.CreateFunction("tsql_fmt", (object a, long style) => Null(a) ? null : Val.ParseDate(a) is DateTime d ? d.ToString(style switch
        {
            23 => "yyyy-MM-dd", 112 => "yyyyMMdd", 111 => "yyyy/MM/dd", 108 or 8 => "HH:mm:ss", 121 or 25 => "yyyy-MM-dd HH:mm:ss.fff", 102 => "yyyy.MM.dd", _ => "yyyy-MM-dd HH:mm:ss"
        }, Inv) : Val.Text(a), true);
        c.CreateFunction("datediff", (string part, object a, object b) => Null(a) || Null(b) ? null : (object)DateDiff(part, Val.Date(a), Val.Date(b)), true);
        c.CreateFunction("dateadd", (string part, object n, object a) => Null(a) || Null(n) ? null : Val.DateText(DateAdd(part, (double)Val.Num(n), Val.Date(a))), true);
        c.CreateFunction("datepart", (string part, object a) => Null(a) ? null : (object)(long)Part(part, Val.Date(a)), true);
        // Month gives a two-digit number and weekday a number, where SQL Server's DATENAME returns
        // the name.
        c.CreateFunction("datename", (string part, object a) => Null(a) ? null : Part(part, Val.Date(a)) is int p && Norm(part) == "month" ? p.ToString("00") : Part(part, Val.Date(a)).ToString(), true);
        // Terms match as case-insensitive substrings, so "app" matches "pineapple"; SQL Server's
        // full-text search matches whole words, and prefixes only for "prefix*" terms.
        c.CreateFunction("tsql_contains", (object text, string cond) => Null(text) ? 0L : new Contains(Val.Text(text), cond).Eval() ? 1L : 0L, true);
    }

    static object Add(object a, object b)
    {
        if (Null(a) || Null(b)) return null;
        if (a is string sa && b is string sb) return sa + sb;
        if (a is byte[] || b is byte[]) return null;
        if (Val.IsNum(a, out var x) && Val.IsNum(b, out var y))
            return a is double || b is double || x != Math.Truncate(x + y) ? (object)(double)(x + y) : (long)(x + y);
        return Val.Text(a) + Val.Text(b);
    }

    static string Norm(string p) => p.ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year", "mm" or "m" or "month" => "month", "dd" or "d" or "day" => "day", "hh" or "hour" => "hour",
        "mi" or "n" or "minute" => "minute", "ss" or "s" or "second" => "second", "wk" or "ww" or "week" => "week", "dy" or "y" or "dayofyear" => "dayofyear",
        "dw" or "weekday" => "weekday", "qq" or "q" or "quarter" => "quarter", "ms" or "millisecond" => "millisecond", var x => x
    };

    static long DateDiff(string part, DateTime a, DateTime b) => Norm(part) switch
    {
        "year" => b.Year - a.Year,
        "quarter" => (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3,
        "month" => (b.Year - a.Year) * 12 + b.Month - a.Month,
        "week" => ((b.Date - a.Date).Days + (int)a.DayOfWeek - (int)b.DayOfWeek) / 7,
        "hour" => (long)Math.Floor((Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / (double)TimeSpan.TicksPerHour),
        "minute" => (Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute,
        "second" => (Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond,
        "millisecond" => (Trunc(b, TimeSpan.TicksPerMillisecond) - Trunc(a, TimeSpan.TicksPerMillisecond)) / TimeSpan.TicksPerMillisecond,
        _ => (b.Date - a.Date).Days
    };
    static long Trunc(DateTime d, long unit) => d.Ticks - d.Ticks % unit;

    static DateTime DateAdd(string part, double n, DateTime d) => Norm(part) switch
    {
        "year" => d.AddYears((int)n), "quarter" => d.AddMonths(3 * (int)n), "month" => d.AddMonths((int)n), "week" => d.AddDays(7 * (int)n),
        "hour" => d.AddHours((int)n), "minute" => d.AddMinutes((int)n), "second" => d.AddSeconds((int)n), "millisecond" => d.AddMilliseconds((int)n),
        _ => d.AddDays((int)n)
    };

    static int Part(string part, DateTime d) => Norm(part) switch
    {
        "year" => d.Year, "quarter" => (d.Month - 1) / 3 + 1, "month" => d.Month, "hour" => d.Hour, "minute" => d.Minute, "second" => d.Second,
        "dayofyear" => d.DayOfYear, "weekday" => (int)d.DayOfWeek + 1, "millisecond" => d.Millisecond,
        "week" => (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1, _ => d.Day
    };

    /// <summary>Full-text CONTAINS search condition (words, "phrases", "prefix*", AND/OR/NOT, &amp; | ~, parentheses) as substring matching.</summary>
    class Contains
    {
        readonly string text; readonly List<string> toks = new(); int p;
        public Contains(string t, string cond)
        {
            text = t;
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(cond ?? "", "\"[^\"]*\"|[()&|~!,]|[^\\s()&|~!,\"]+"))
                toks.Add(m.Value);
        }
        string Peek => p < toks.Count ? toks[p] : null;
        bool Is(params string[] w) => Peek != null && w.Any(x => x.Equals(Peek, StringComparison.OrdinalIgnoreCase));
        public bool Eval() => toks.Count > 0 && Or();
        bool Or() { bool v = And(); while (Is("OR", "|")) { p++; v |= And(); } return v; }
        bool And()
        {
            bool v = Unary();
            while (Peek != null && !Is("OR", "|", ")")) { if (Is("AND", "&", ",")) p++; bool not = false; if (Is("NOT", "~", "!")) { p++; not = true; } bool u = Unary(); v &= not ? !u : u; }
            return v;
        }
        bool Unary()
        {
            if (Is("NOT", "~", "!")) { p++; return !Unary(); }
            if (Is("(")) { p++; bool v = Or(); if (Is(")")) p++; return v; }
            var t = Peek; p++;
            if (t == null) return false;
            t = t.Trim('"').Trim().TrimEnd('*').Trim();
            return t.Length == 0 || text.Contains(t, StringComparison.OrdinalIgnoreCase);
        }
    }
}
