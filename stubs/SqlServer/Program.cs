// Stand-in for SQL Server written for this project: speaks enough TDS 7.4 for Mono's System.Data.SqlClient and runs the statements on SQLite.
// Usage: SqlServer <port> <database file> <schema .sql file>   (the schema is loaded when the database file does not exist yet)
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

static class Program
{
    public static string DbPath;
    static long nextTran;

    static void Main(string[] a)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        if (a.Length < 3) { Console.Error.WriteLine("usage: SqlServer <port> <database file> <schema .sql file>"); Environment.Exit(2); }
        int port = int.Parse(a[0]); DbPath = Path.GetFullPath(a[1]);
        bool fresh = !File.Exists(DbPath);
        using (var c = Open())
        {
            if (fresh)
                try { Load(c, File.ReadAllText(a[2])); }
                catch (Exception e) { c.Dispose(); SqliteConnection.ClearAllPools(); foreach (var x in new[] { "", "-wal", "-shm" }) File.Delete(DbPath + x); Console.Error.WriteLine("schema load failed: " + e.Message); Environment.Exit(1); }
            Prepare(c);
        }
        var l = new TcpListener(IPAddress.Loopback, port); l.Start();
        Console.WriteLine($"SqlServer stand-in listening on 127.0.0.1:{port}, database {DbPath}");
        while (true)
        {
            var tc = l.AcceptTcpClient();
            new Thread(() => new Session(tc).Run()) { IsBackground = true }.Start();
        }
    }

    public static SqliteConnection Open()
    {
        var c = new SqliteConnection("Data Source=" + DbPath); c.Open();
        SqlRewriter.Register(c);
        return c;
    }

    public static void Sql(SqliteConnection c, string sql) { using var cmd = c.CreateCommand(); cmd.CommandText = sql; cmd.ExecuteNonQuery(); }

    // GO-separated batches; procedures are implemented natively (Session.Proc); SET, USE, PRINT and EXEC statements are skipped.
    static void Load(SqliteConnection c, string text)
    {
        Sql(c, "PRAGMA journal_mode=WAL"); Sql(c, "BEGIN");
        foreach (var batch in Regex.Split(text, @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            var head = SqlRewriter.Tokenize(batch).Take(4).ToList();
            if (head.Count > 1 && (head[0].Is("create") || head[0].Is("alter")) && head.Any(x => x.Is("proc") || x.Is("procedure") || x.Is("function") || x.Is("trigger"))) continue;
            foreach (var st in SqlRewriter.Split(batch))
            {
                if (st[0].Is("set") || st[0].Is("use") || st[0].Is("print") || st[0].Is("exec")) continue;
                string sql = SqlRewriter.Rewrite(st);
                try { Sql(c, sql); } catch (Exception e) { throw new Exception(e.Message + " in: " + sql); }
            }
        }
        Sql(c, "COMMIT");
    }

    // Known text columns (for + → ||) and triggers that keep datetime columns in ISO form.
    static void Prepare(SqliteConnection c)
    {
        var text = new HashSet<string>(StringComparer.OrdinalIgnoreCase); var other = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var cols = new List<(string t, string c, string ty)>();
        using (var cmd = c.CreateCommand())
        {
            cmd.CommandText = "select m.name, p.name, lower(p.type) from sqlite_master m, pragma_table_info(m.name) p where m.type='table' and m.name not like 'sqlite%'";
            using var r = cmd.ExecuteReader();
            while (r.Read()) cols.Add((r.GetString(0), r.GetString(1), r.GetString(2)));
        }
        foreach (var (t, col, ty) in cols) (ty.Contains("char") || ty.Contains("text") ? text : other).Add(col);
        text.ExceptWith(other); SqlRewriter.TextColumns = text;
        foreach (var g in cols.Where(x => x.ty.StartsWith("date") || x.ty == "smalldatetime").GroupBy(x => x.t))
        {
            string set = string.Join(",", g.Select(x => $"\"{x.c}\"=msdate(\"{x.c}\")")), of = string.Join(",", g.Select(x => $"\"{x.c}\""));
            Sql(c, $"CREATE TRIGGER IF NOT EXISTS \"{g.Key}_msdate_i\" AFTER INSERT ON \"{g.Key}\" BEGIN UPDATE \"{g.Key}\" SET {set} WHERE rowid=NEW.rowid; END");
            Sql(c, $"CREATE TRIGGER IF NOT EXISTS \"{g.Key}_msdate_u\" AFTER UPDATE OF {of} ON \"{g.Key}\" BEGIN UPDATE \"{g.Key}\" SET {set} WHERE rowid=NEW.rowid; END");
        }
    }

    public static long NewTran() => Interlocked.Increment(ref nextTran);
}

class Session
{
    static readonly Encoding U = Encoding.Unicode, Gbk = Encoding.GetEncoding(936);
    static readonly byte[] Coll = { 4, 8, 0xD0, 0, 0 };
    readonly TcpClient client; readonly NetworkStream s; SqliteConnection db;
    readonly MemoryStream o = new(); readonly BinaryWriter w;
    int size = 4096; long tran; byte pid;

    public Session(TcpClient c) { client = c; s = c.GetStream(); w = new BinaryWriter(o); }

    public void Run()
    {
        try
        {
            db = Program.Open();
            while (true)
            {
                var (type, status, d) = Read();
                if (d == null) break;
                if ((status & 0x08) != 0 && tran != 0) { tran = 0; try { Program.Sql(db, "ROLLBACK"); } catch (SqliteException) { } }
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: Login(d); break;
                    case 0x01: Run(SqlRewriter.Split(U.GetString(d, BitConverter.ToInt32(d, 0), d.Length - BitConverter.ToInt32(d, 0))), null, false); break;
                    case 0x03: Rpc(d); break;
                    case 0x0E: Tm(d); break;
                    case 0x06: Done(0xFD, 0x20, 0, 0); break;
                    default: Msg(0xAA, 50000, 16, "unsupported request " + type); Done(0xFD, 2, 0, 0); break;
                }
                Send();
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine("connection failed: " + e); }
        finally { if (tran != 0) try { Program.Sql(db, "ROLLBACK"); } catch { } db?.Dispose(); client.Close(); }
    }

    (byte, byte, byte[]) Read()
    {
        var ms = new MemoryStream(); var h = new byte[8]; byte type = 0, status = 0; bool first = true;
        while (true)
        {
            if (!Fill(h)) return (0, 0, null);
            if (first) { type = h[0]; status = h[1]; first = false; }
            var b = new byte[(h[2] << 8 | h[3]) - 8];
            if (!Fill(b)) return (0, 0, null);
            ms.Write(b);
            if ((h[1] & 1) != 0) return (type, status, ms.ToArray());
        }
    }

    bool Fill(byte[] b)
    {
        for (int n = 0, r; n < b.Length; n += r) if ((r = s.Read(b, n, b.Length - n)) <= 0) return false;
        return true;
    }

    void Send()
    {
        var data = o.ToArray(); o.SetLength(0);
        var all = new MemoryStream(); int off = 0, max = size - 8;
        do
        {
            int n = Math.Min(max, data.Length - off); bool last = off + n >= data.Length;
            all.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0x33, pid++, 0 });
            all.Write(data, off, n); off += n;
        } while (off < data.Length);
        s.Write(all.GetBuffer(), 0, (int)all.Length);
    }

    #region tokens
    static byte[] BV(string v) => new[] { (byte)v.Length }.Concat(U.GetBytes(v)).ToArray();
    static byte[] BB(byte[] v) => new[] { (byte)v.Length }.Concat(v).ToArray();

    void Env(byte type, byte[] nv, byte[] ov) { w.Write((byte)0xE3); w.Write((ushort)(1 + nv.Length + ov.Length)); w.Write(type); w.Write(nv); w.Write(ov); }
    void Done(byte tok, int status, int cmd, long count) { w.Write(tok); w.Write((ushort)status); w.Write((ushort)cmd); w.Write(count); }
    void UsVarchar(string v) { w.Write((ushort)v.Length); w.Write(U.GetBytes(v)); }

    /// <summary>
    /// Every error this stub sends is number 50000 with severity 16 and the SQLite message text, so
    /// client code that tests SqlException.Number for SQL Server's own codes, such as 2627 for a
    /// duplicate key, will not see them.
    /// </summary>
    void Msg(byte tok, int num, byte cls, string msg)
    {
        if (msg.Length > 4000) msg = msg[..4000];
        w.Write(tok); w.Write((ushort)(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + 16 + 1 + 4));
        w.Write(num); w.Write((byte)1); w.Write(cls); UsVarchar(msg); w.Write(BV("WORKFLOW")); w.Write((byte)0); w.Write(1);
    }

    void PreLogin()
    {
        var opts = new (byte, byte[])[] { (0, new byte[] { 11, 0, 0x0C, 0x1C, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 }) };
        int off = opts.Length * 5 + 1;
        foreach (var (k, v) in opts) { w.Write(k); w.Write((byte)(off >> 8)); w.Write((byte)off); w.Write((byte)0); w.Write((byte)v.Length); off += v.Length; }
        w.Write((byte)0xFF);
        foreach (var (_, v) in opts) w.Write(v);
    }

    /// <summary>
    /// No credentials are checked and any database name is accepted, where SQL Server rejects a
    /// wrong password or an unknown database at login; the one SQLite file serves every name.
    /// </summary>
    void Login(byte[] d)
    {
        size = Math.Clamp(BitConverter.ToInt32(d, 8), 512, 32767);
        string dbname = U.GetString(d, BitConverter.ToUInt16(d, 68), BitConverter.ToUInt16(d, 70) * 2);
        if (dbname == "") dbname = "master";
        Env(1, BV(dbname), BV("master"));
        Env(7, BB(Coll), BB(new byte[0]));
        Env(2, BV("us_english"), BV(""));
        Msg(0xAB, 5701, 0, $"Changed database context to '{dbname}'.");
        const string name = "Microsoft SQL Server";
        w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + 1 + name.Length * 2 + 4)); w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0, 0, 4 }); w.Write(BV(name)); w.Write(new byte[] { 11, 0, 0x0C, 0x1C });
        Env(4, BV(size.ToString()), BV("4096"));
        Done(0xFD, 0, 0, 0);
    }
    #endregion

    #region requests
    void Tm(byte[] d)
    {
        int p = BitConverter.ToInt32(d, 0); int rt = BitConverter.ToUInt16(d, p);
        try
        {
            if (rt == 5)
            {
                if (tran == 0) { Program.Sql(db, "BEGIN IMMEDIATE"); tran = Program.NewTran(); }
                Env(8, BB(BitConverter.GetBytes(tran)), BB(new byte[0]));
            }
            else if (rt == 7 || rt == 8)
            {
                var old = BitConverter.GetBytes(tran); tran = 0;
                Program.Sql(db, rt == 7 ? "COMMIT" : "ROLLBACK");
                Env((byte)(rt == 7 ? 9 : 10), BB(new byte[0]), BB(old));
            }
            Done(0xFD, 0, 0, 0);
        }
        catch (Exception e) { Msg(0xAA, 50000, 16, e.Message); Done(0xFD, 2, 0, 0); }
    }

    /// <summary>
    /// Of the numbered system procedures, only the one taken as sp_executesql is known; any other
    /// number becomes the name "?" and is not served, where SQL Server also serves others such as
    /// sp_prepare.
    /// </summary>
    void Rpc(byte[] d)
    {
        int p = BitConverter.ToInt32(d, 0); string proc;
        int nl = BitConverter.ToUInt16(d, p); p += 2;
        if (nl == 0xFFFF) { proc = BitConverter.ToUInt16(d, p) == 10 ? "sp_executesql" : "?"; p += 2; }
        else { proc = U.GetString(d, p, nl * 2); p += nl * 2; }
        p += 2;
        var ps = new List<SqliteParameter>();
        while (p < d.Length && d[p] != 0xFF && d[p] != 0x80)
        {
            string name = U.GetString(d, p + 1, d[p] * 2); p += 1 + d[p] * 2 + 1;
            ps.Add(new SqliteParameter(name == "" ? "@p" + ps.Count : name, Value(d, ref p) ?? DBNull.Value));
        }
        if (proc == "sp_executesql") { Run(SqlRewriter.Split((string)ps[0].Value), ps.Skip(2).ToList(), true); return; }
        var exec = SqlRewriter.Tokenize("exec " + proc);
        exec.AddRange(ps.Select(x => new Tok(K.Var, x.ParameterName)));
        Run(new List<List<Tok>> { exec }, ps, true);
    }

    void Run(List<List<Tok>> stmts, List<SqliteParameter> ps, bool rpc)
    {
        byte tok = (byte)(rpc ? 0xFF : 0xFD); bool ok = true;
        // The batch stops at the first failing statement, whereas SQL Server goes on after errors
        // that end only the statement, such as a constraint violation.
        for (int i = 0; i < stmts.Count && ok; i++)
        {
            int more = rpc || i < stmts.Count - 1 ? 1 : 0;
            try { Exec(stmts[i], ps, tok, more); }
            catch (Exception e)
            {
                Console.Error.WriteLine("error: " + e.Message + "\n  in: " + SqlRewriter.Join(stmts[i]));
                Msg(0xAA, 50000, 16, e.Message); ok = false;
                if (!rpc) Done(0xFD, 2, 0, 0);
            }
        }
        if (!rpc && stmts.Count == 0) Done(0xFD, 0, 0, 0);
        if (rpc) { w.Write((byte)0x79); w.Write(ok ? 0 : 1); Done(0xFE, ok ? 0 : 2, 0, 0); }
    }

    void Exec(List<Tok> st, List<SqliteParameter> ps, byte tok, int more)
    {
        // SET, USE and PRINT succeed without doing anything: no option changes, the database stays
        // the same and PRINT sends no message.
        if (st[0].Is("set") || st[0].Is("use") || st[0].Is("print")) { Done(tok, more, 0, 0); return; }
        if (st[0].Is("exec") || st[0].Is("execute")) { Proc(st, ps, tok, more); return; }
        using var cmd = db.CreateCommand();
        cmd.CommandText = SqlRewriter.Rewrite(st);
        if (ps != null) foreach (var p in ps) cmd.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value));
        using var r = cmd.ExecuteReader();
        if (r.FieldCount > 0) { Result(r, tok, more); return; }
        int cc = st[0].Is("insert") ? 0xC3 : st[0].Is("delete") ? 0xC4 : st[0].Is("update") ? 0xC5 : 0;
        Done(tok, more | (cc != 0 ? 0x10 : 0), cc, cc != 0 ? r.RecordsAffected : 0);
    }

    // SP_GetNextID / SP_GetNextID_Customer_KHRWJH 'table','column': the next number after the largest number ending a value of that column.
    void Proc(List<Tok> st, List<SqliteParameter> ps, byte tok, int more)
    {
        int i = 1; while (i + 1 < st.Count && st[i + 1].Is(".")) i += 2;
        string name = st[i].Name; var args = new List<string>();
        for (int k = i + 1; k < st.Count; k++)
            if (st[k].K is K.Str or K.Num) args.Add(st[k].T);
            else if (st[k].K == K.Var && !(k + 1 < st.Count && st[k + 1].Is("="))) args.Add(Convert.ToString(ps?.FirstOrDefault(p => p.ParameterName.Equals(st[k].T, StringComparison.OrdinalIgnoreCase))?.Value));
        if (!name.Equals("SP_GetNextID", StringComparison.OrdinalIgnoreCase) && !name.Equals("SP_GetNextID_Customer_KHRWJH", StringComparison.OrdinalIgnoreCase))
            throw new Exception($"Could not find stored procedure '{name}'.");
        long max = 0;
        using (var cmd = db.CreateCommand())
        {
            cmd.CommandText = $"select \"{args[1].Replace("\"", "")}\" from \"{args[0].Replace("\"", "")}\"";
            using var r = cmd.ExecuteReader();
            while (r.Read())
            {
                var m = Regex.Match(Convert.ToString(r.GetValue(0)) ?? "", @"(\d+)$");
                if (m.Success && long.TryParse(m.Value, out var n) && n > max) max = n;
            }
        }
        Meta(new[] { 'i' }, new[] { "" });
        w.Write((byte)0xD1); Val('i', max + 1);
        Done(tok, more | 0x10, 0xC1, 1);
    }
    #endregion

    #region values
    static object Value(byte[] d, ref int p)
    {
        byte t = d[p++]; int len;
        switch (t)
        {
            case 0x1F: return null;
            case 0x30: case 0x32: len = 1; break;
            case 0x34: len = 2; break;
            case 0x38: case 0x3A: case 0x3B: case 0x7A: len = 4; break;
            case 0x7F: case 0x3C: case 0x3D: case 0x3E: len = 8; break;
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: p++; len = d[p++]; break;
            case 0x28: len = d[p++]; break;
            case 0x29: case 0x2A: case 0x2B: p++; len = d[p++]; break;
            case 0x6A: case 0x6C: p += 3; len = d[p++]; break;
            case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                {
                    int max = BitConverter.ToUInt16(d, p); p += 2;
                    if (t is 0xA7 or 0xAF or 0xE7 or 0xEF) p += 5;
                    byte[] raw;
                    if (max == 0xFFFF) raw = Plp(d, ref p);
                    else { len = BitConverter.ToUInt16(d, p); p += 2; raw = len == 0xFFFF ? null : d[p..(p + len)]; if (raw != null) p += len; }
                    return raw == null ? null : t is 0xE7 or 0xEF ? Str(U.GetString(raw)) : t is 0xA7 or 0xAF ? Str(Gbk.GetString(raw)) : raw;
                }
            case 0x22: case 0x23: case 0x63:
                {
                    p += t == 0x22 ? 4 : 9; len = BitConverter.ToInt32(d, p); p += 4;
                    if (len == -1) return null;
                    var raw = d[p..(p + len)]; p += len;
                    return t == 0x22 ? raw : t == 0x23 ? Gbk.GetString(raw) : U.GetString(raw);
                }
            default: throw new Exception("unsupported parameter type 0x" + t.ToString("X2"));
        }
        if (len == 0) return null;
        var b = d[p..(p + len)]; p += len;
        switch (t)
        {
            case 0x68: case 0x32: return b[0] != 0 ? 1L : 0L;
            case 0x6D: case 0x3B: case 0x3E: return len == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case 0x6E: case 0x3C: case 0x7A: return (len == 4 ? BitConverter.ToInt32(b) : (long)BitConverter.ToInt32(b) << 32 | BitConverter.ToUInt32(b, 4)) / 10000.0;
            case 0x6F: case 0x3A: case 0x3D:
                return SqlRewriter.DateText(len == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))
                    : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3)));
            case 0x24: return new Guid(b).ToString();
            case 0x28: return SqlRewriter.DateText(new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16));
            case 0x29: case 0x2A: case 0x2B:
                {
                    int scale = d[p - len - 2], tl = t == 0x29 ? len : len - 3 - (t == 0x2B ? 2 : 0); long units = 0;
                    for (int i = tl - 1; i >= 0; i--) units = units << 8 | b[i];
                    var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
                    if (t == 0x29) return time.ToString(@"hh\:mm\:ss");
                    return SqlRewriter.DateText(new DateTime(1, 1, 1).AddDays(b[tl] | b[tl + 1] << 8 | b[tl + 2] << 16) + time);
                }
            case 0x6A: case 0x6C:
                {
                    var mag = new System.Numerics.BigInteger(b.AsSpan(1), true);
                    return (double)mag / Math.Pow(10, d[p - len - 2]) * (b[0] == 1 ? 1 : -1);
                }
            default: return len switch { 1 => (long)b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
        }
    }

    static string Str(string v) => SqlRewriter.NormDate(v) ?? v;

    static byte[] Plp(byte[] d, ref int p)
    {
        ulong total = BitConverter.ToUInt64(d, p); p += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = BitConverter.ToInt32(d, p)) != 0; p += n) { p += 4; ms.Write(d, p, n); }
        p += 4;
        return ms.ToArray();
    }

    // Column types: from the declared SQL Server type of the source column, else from the values.
    // i int, l bigint, f float, b bit, d datetime, s nvarchar(4000), S nvarchar(max), x varbinary(max)
    void Result(SqliteDataReader r, byte tok, int more)
    {
        int n = r.FieldCount; var decl = new string[n]; var names = new string[n];
        for (int i = 0; i < n; i++) { names[i] = r.GetName(i); try { decl[i] = r.GetDataTypeName(i).ToLowerInvariant().Split('(')[0].Trim(); } catch { decl[i] = ""; } }
        var rows = new List<object[]>();
        // Every row is read into memory before any is sent, where SQL Server streams rows to the
        // client as they are produced.
        while (r.Read()) { var v = new object[n]; r.GetValues(v); rows.Add(v); }
        var types = new char[n];
        for (int i = 0; i < n; i++)
        {
            var vals = rows.Select(x => x[i]).Where(x => x is not DBNull).ToList();
            bool big = vals.Any(x => x is long l && (l > int.MaxValue || l < int.MinValue));
            // Columns are sent only as int, bigint, float, bit, datetime, nvarchar or
            // varbinary(max), so decimal and money come back as double and date or datetime2 as
            // datetime, unlike SQL Server, which keeps each column's declared type.
            types[i] = decl[i] switch
            {
                "int" or "integer" or "smallint" or "tinyint" => big ? 'l' : 'i',
                "bigint" => 'l',
                "bit" => 'b',
                "float" or "real" or "decimal" or "numeric" or "money" or "smallmoney" => 'f',
                "datetime" or "smalldatetime" or "date" or "datetime2" => 'd',
                "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "xml" or "uniqueidentifier" => 's',
                "image" or "varbinary" or "binary" or "timestamp" => 'x',
                _ => vals.Count == 0 ? 's' : vals.Any(x => x is byte[]) ? 'x' : vals.All(x => x is long) ? (big ? 'l' : 'i') : vals.All(x => x is long or double) ? 'f' : 's',
            };
            if (types[i] == 's' && vals.Any(x => x is string v && v.Length > 4000 || x is byte[] b && b.Length > 4000)) types[i] = 'S';
        }
        Meta(types, names);
        foreach (var row in rows) { w.Write((byte)0xD1); for (int i = 0; i < n; i++) Val(types[i], row[i]); }
        Done(tok, more | 0x10, 0xC1, rows.Count);
    }

    void Meta(char[] types, string[] names)
    {
        w.Write((byte)0x81); w.Write((ushort)types.Length);
        for (int i = 0; i < types.Length; i++)
        {
            w.Write(0); w.Write((ushort)0x0009);
            switch (types[i])
            {
                case 'i': w.Write((byte)0x26); w.Write((byte)4); break;
                case 'l': w.Write((byte)0x26); w.Write((byte)8); break;
                case 'f': w.Write((byte)0x6D); w.Write((byte)8); break;
                case 'b': w.Write((byte)0x68); w.Write((byte)1); break;
                case 'd': w.Write((byte)0x6F); w.Write((byte)8); break;
                case 's': w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Coll); break;
                case 'S': w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Coll); break;
                case 'x': w.Write((byte)0xA5); w.Write((ushort)0xFFFF); break;
            }
            string nm = names[i].Length > 128 ? names[i][..128] : names[i];
            w.Write(BV(nm));
        }
    }

    void Val(char t, object v)
    {
        if (v is DBNull) v = null;
        string text = v switch { null => null, string x => x, byte[] x => Gbk.GetString(x), double x => x.ToString("R", System.Globalization.CultureInfo.InvariantCulture), _ => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) };
        switch (t)
        {
            case 'i': case 'l':
                long? l = v is long x ? x : v is double f ? (long)f : text == null ? null : text.Trim() == "" ? 0 : long.TryParse(text.Trim(), out var y) ? y : null;
                if (l == null) w.Write((byte)0); else if (t == 'i') { w.Write((byte)4); w.Write((int)l); } else { w.Write((byte)8); w.Write(l.Value); }
                break;
            case 'f': case 'b':
                double? dv = v is long or double ? Convert.ToDouble(v) : double.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, out var z) ? z : null;
                if (dv == null) w.Write((byte)0); else if (t == 'f') { w.Write((byte)8); w.Write(dv.Value); } else { w.Write((byte)1); w.Write((byte)(dv != 0 ? 1 : 0)); }
                break;
            case 'd':
                var dt = SqlRewriter.ParseDate(text);
                if (dt == null) { w.Write((byte)0); break; }
                var ticks = (uint)Math.Min(Math.Round(dt.Value.TimeOfDay.TotalMilliseconds * 0.3), 25919999);
                w.Write((byte)8); w.Write((dt.Value.Date - new DateTime(1900, 1, 1)).Days); w.Write(ticks);
                break;
            case 's':
                if (text == null) w.Write((ushort)0xFFFF); else { var b = U.GetBytes(text); w.Write((ushort)b.Length); w.Write(b); }
                break;
            default:
                var raw = t == 'x' ? v as byte[] ?? (text == null ? null : Gbk.GetBytes(text)) : text == null ? null : U.GetBytes(text);
                if (raw == null) { w.Write(ulong.MaxValue); break; }
                w.Write((ulong)raw.Length);
                if (raw.Length > 0) { w.Write(raw.Length); w.Write(raw); }
                w.Write(0);
                break;
        }
    }
    #endregion
}
