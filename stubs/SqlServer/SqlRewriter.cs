// Stand-in for SQL Server written for this project: turns the T-SQL the project sends into SQLite SQL and supplies the T-SQL functions SQLite lacks.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

/// <summary>
/// Turns T-SQL batches into SQLite SQL and supplies the T-SQL functions SQLite lacks. Split
/// tokenizes a batch and cuts it into statements. Rewrite maps each statement's T-SQL syntax onto
/// SQLite forms or onto the functions Register adds. Register must therefore run on a connection
/// before rewritten SQL that calls those functions is executed there.
/// </summary>
enum K { Word, Str, Num, Var, Punct }

class Tok
{
    public K K; public string T;
    public Tok(K k, string t) { K = k; T = t; }
    public bool Is(string w) => K != K.Str && K != K.Num && string.Equals(T, w, StringComparison.OrdinalIgnoreCase);
    public string Name => T.Trim('[', ']', '"');
    public override string ToString() => K == K.Str ? "'" + T.Replace("'", "''") + "'" : T;
}

static class SqlRewriter
{
    public static HashSet<string> TextColumns = new(StringComparer.OrdinalIgnoreCase);
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly HashSet<string> Starts = Set("select insert update delete exec execute create drop alter truncate set use declare print if begin commit rollback");
    static readonly HashSet<string> Breakers = Set("and or not from where as when then else end like in between is on order group by having values set select union all limit case join inner left right outer cross desc asc exists into distinct escape with");
    static readonly HashSet<string> StringFns = Set("substring substr msleft msright ltrim rtrim trim upper lower replace space replicate reverse str char nchar");
    static readonly Regex DateRx = new(@"^(\d{4})[-/](\d{1,2})[-/](\d{1,2})(?:[ T](\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:\.(\d{1,7}))?)?)?$");

    static HashSet<string> Set(string s) => new(s.Split(' '), StringComparer.OrdinalIgnoreCase);
    static Tok W(string s) => new(K.Word, s);
    static bool IsW(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';

    public static List<Tok> Tokenize(string s)
    {
        var r = new List<Tok>(); int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i]; int st = i;
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? n : e + 2; continue; }
            if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') c = s[++i];
            if (c == '\'')
            {
                var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                    sb.Append(s[i++]);
                }
                r.Add(new Tok(K.Str, sb.ToString())); continue;
            }
            if (c == '[' || c == '"')
            {
                int e = s.IndexOf(c == '[' ? ']' : '"', i + 1); if (e < 0) e = n - 1;
                r.Add(W(s.Substring(i, e - i + 1))); i = e + 1; continue;
            }
            if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
            {
                i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                r.Add(new Tok(K.Num, "x'" + s.Substring(st + 2, i - st - 2) + "'")); continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                r.Add(new Tok(K.Num, s[st..i])); continue;
            }
            if (c == '@' || IsW(c))
            {
                i++; while (i < n && (IsW(s[i]) || s[i] == '@')) i++;
                r.Add(new Tok(c == '@' ? K.Var : K.Word, s[st..i])); continue;
            }
            string two = i + 1 < n ? s.Substring(i, 2) : "";
            if (two is "<>" or "<=" or ">=" or "!=" or "||" or "!<" or "!>") { r.Add(new Tok(K.Punct, two)); i += 2; continue; }
            r.Add(new Tok(K.Punct, c.ToString())); i++;
        }
        return r;
    }

    // Several statements in one batch, separated by ';' or simply by the next statement's first word.
    public static List<List<Tok>> Split(string sql)
    {
        var all = new List<List<Tok>>(); var cur = new List<Tok>(); int depth = 0;
        foreach (var t in Tokenize(sql))
        {
            if (t.Is("(")) depth++;
            else if (t.Is(")")) depth--;
            else if (depth == 0 && t.Is(";")) { if (cur.Count > 0) all.Add(cur); cur = new List<Tok>(); continue; }
            else if (depth == 0 && cur.Count > 0 && t.K == K.Word && Starts.Contains(t.T) && NewStatement(cur, t)) { all.Add(cur); cur = new List<Tok>(); }
            cur.Add(t);
        }
        if (cur.Count > 0) all.Add(cur);
        return all;
    }

    static bool NewStatement(List<Tok> cur, Tok t)
    {
        var first = cur[0]; var prev = cur[^1];
        if (t.Is("set")) return !first.Is("update");
        if (!t.Is("select")) return true;
        if (prev.Is("union") || prev.Is("all") || prev.Is("except") || prev.Is("intersect")) return false;
        if (first.Is("insert") && !cur.Any(x => x.Is("values"))) return false;
        return !(first.Is("create") && cur.Count > 1 && cur[1].Is("view"));
    }

    public static string Join(List<Tok> t)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < t.Count; i++)
        {
            var p = i > 0 ? t[i - 1] : null; var c = t[i];
            bool glue = p == null || c.K == K.Punct && (c.T is "," or ")" or ".") || p.K == K.Punct && (p.T is "(" or ".") || c.Is("(") && p.K == K.Word;
            if (!glue) sb.Append(' ');
            sb.Append(c);
        }
        return sb.ToString();
    }

    static int Close(List<Tok> t, int open)
    {
        int d = 0;
        for (int i = open; i < t.Count; i++) { if (t[i].Is("(")) d++; else if (t[i].Is(")") && --d == 0) return i; }
        return t.Count - 1;
    }

    public static string Rewrite(List<Tok> t)
    {
        t = new List<Tok>(t);
        if (t.Count > 1 && t[0].Is("create") && t[1].Is("table")) CreateTable(t);
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i]; bool call = i + 1 < t.Count && t[i + 1].Is("(");
            if (k.K == K.Word && k.Name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < t.Count && t[i + 1].Is("."))
            {
                int from = i >= 2 && t[i - 1].Is(".") ? i - 2 : i;
                t.RemoveRange(from, i + 2 - from); i = from - 1; continue;
            }
            if ((k.Is("with") && call || k.Is("(")) && i + 2 < t.Count && t[i + (call ? 2 : 1)].Is("nolock")) { t.RemoveRange(i, Close(t, call ? i + 1 : i) - i + 1); i--; continue; }
            if (k.K == K.Str) { var d = NormDate(k.T); if (d != null) t[i] = new Tok(K.Str, d); }
            else if (k.Is("isnull") && call) t[i] = W("ifnull");
            else if ((k.Is("left") || k.Is("right")) && call) t[i] = W("ms" + k.T.ToLowerInvariant());
            else if (k.Is("@@identity") || k.Is("scope_identity") && call) { if (call) t.RemoveRange(i + 1, 2); t[i] = W("last_insert_rowid()"); }
            else if (k.Is("@@rowcount")) t[i] = W("changes()");
            else if (k.Is("ident_current") && call)
            {
                // When sqlite_sequence has no row for the table yet, this subquery gives null,
                // whereas SQL Server's IDENT_CURRENT returns the identity seed for a table never
                // inserted into.
                string tb = t[i + 2].T; t.RemoveRange(i + 1, 3);
                t[i] = W("(select seq from sqlite_sequence where name='" + tb.Replace("'", "''") + "')");
            }
            else if (k.Is("getdate") && call)
            {
                t.RemoveRange(i + 1, 2); string now = "datetime('now','localtime'";
                if (i + 2 < t.Count && (t[i + 1].Is("+") || t[i + 1].Is("-")) && t[i + 2].K == K.Num) { now += ",'" + t[i + 1].T + t[i + 2].T + " days'"; t.RemoveRange(i + 1, 2); }
                t[i] = W(i > 0 && t[i - 1].Is("default") ? "(" + now + "))" : now + ")");
            }
            else if ((k.Is("datediff") || k.Is("dateadd") || k.Is("datepart") || k.Is("datename")) && call && i + 2 < t.Count && t[i + 2].K == K.Word)
                t[i + 2] = new Tok(K.Str, t[i + 2].T.ToLowerInvariant());
            else if (k.Is("convert") && call)
            {
                int j = i + 3; string len = "-1";
                if (t[j].Is("(")) { len = t[j + 1].K == K.Num ? t[j + 1].T : "-1"; t.RemoveRange(j, Close(t, j) - j + 1); }
                t[i] = W("msconvert"); t[i + 2] = new Tok(K.Str, t[i + 2].Name.ToLowerInvariant());
                t.InsertRange(i + 3, new[] { new Tok(K.Punct, ","), new Tok(K.Num, len) });
            }
            else if (k.Is("delete") && i + 1 < t.Count && t[i + 1].K == K.Word && !t[i + 1].Is("from")) t.Insert(i + 1, W("from"));
            else if (k.Is("insert") && i + 1 < t.Count && t[i + 1].K == K.Word && !t[i + 1].Is("into")) t.Insert(i + 1, W("into"));
        }
        Top(t);
        OrderBy(t);
        Concat(t);
        return Join(t);
    }

    // select [distinct] top n ... → select [distinct] ... limit n, at the end of that select (statement end or closing parenthesis)
    static void Top(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].Is("select")) continue;
            int j = i + 1; if (j < t.Count && (t[j].Is("distinct") || t[j].Is("all"))) j++;
            if (j + 1 >= t.Count || !t[j].Is("top")) continue;
            int k = j + 1; Tok n;
            if (t[k].Is("(")) { n = t[k + 1]; k = Close(t, k) + 1; } else n = t[k++];
            // PERCENT is dropped without scaling, so TOP 10 PERCENT gives at most 10 rows here,
            // while SQL Server returns that share of the result.
            if (k < t.Count && t[k].Is("percent")) k++;
            t.RemoveRange(j, k - j);
            int d = 0, e = j;
            for (; e < t.Count; e++)
            {
                if (t[e].Is("(")) d++;
                else if (t[e].Is(")")) { if (d == 0) break; d--; }
                else if (d == 0 && (t[e].Is("union") || t[e].Is("except") || t[e].Is("intersect"))) break;
            }
            t.InsertRange(e, new[] { W("limit"), n });
        }
    }

    // order by Id → order by ck.Id when the select list has ck.Id (SQL Server resolves it to that column, SQLite calls it ambiguous)
    static void OrderBy(List<Tok> t)
    {
        for (int i = 0; i + 2 < t.Count; i++)
        {
            if (!t[i].Is("order") || !t[i + 1].Is("by")) continue;
            int sel = -1, d = 0;
            for (int k = i - 1; k >= 0; k--)
            {
                if (t[k].Is(")")) d++; else if (t[k].Is("(")) { if (d == 0) break; d--; }
                else if (d == 0 && t[k].Is("select")) { sel = k; break; }
            }
            if (sel < 0) continue;
            for (int k = i + 2; k < t.Count && !t[k].Is(")"); k++)
            {
                if (t[k].K != K.Word || (k + 1 < t.Count && t[k + 1].Is(".")) || t[k - 1].Is(".") || t[k].Is("desc") || t[k].Is("asc")) continue;
                d = 0;
                for (int s = sel + 1; s + 2 < i; s++)
                {
                    if (t[s].Is("(")) d++; else if (t[s].Is(")")) d--;
                    else if (d == 0 && t[s].Is("from")) break;
                    else if (d == 0 && t[s].Is(".") && t[s + 1].Name.Equals(t[k].Name, StringComparison.OrdinalIgnoreCase) && (t[s + 2].Is(",") || t[s + 2].Is("from")))
                    { t.InsertRange(k, new[] { t[s - 1], t[s] }); k += 2; break; }
                }
            }
        }
    }

    // a + b → a || b where an operand of the chain is a string literal, a known text column or a string function
    static void Concat(List<Tok> t)
    {
        var stack = new Stack<(List<int> plus, bool str, bool broken, int open)>();
        var cur = (plus: new List<int>(), str: false, broken: false, open: -1);
        void Finish() { if (cur.str) foreach (var p in cur.plus) t[p] = new Tok(K.Punct, "||"); cur.plus = new List<int>(); cur.str = false; }
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            if (k.Is("(")) { stack.Push(cur); cur = (new List<int>(), false, false, i); }
            else if (k.Is(")") && stack.Count > 0)
            {
                bool str = cur.str && !cur.broken; int open = cur.open; Finish(); cur = stack.Pop();
                string fn = open > 0 ? t[open - 1].Name.ToLowerInvariant() : "";
                cur.str |= str || StringFns.Contains(fn) || fn is "msconvert" or "cast" && t.Skip(open).Take(i - open).Any(x => x.K != K.Num && (x.T.Contains("char", StringComparison.OrdinalIgnoreCase) || x.T.Contains("text", StringComparison.OrdinalIgnoreCase)));
            }
            else if (k.Is("+")) cur.plus.Add(i);
            else if (k.K == K.Punct && k.T is "," or "=" or "<" or ">" or "<>" or "<=" or ">=" or "!=" or ";" || k.K == K.Word && Breakers.Contains(k.T)) { Finish(); cur.broken = true; }
            else if (k.K == K.Str) cur.str = true;
            else if (k.K == K.Word && !(i + 1 < t.Count && t[i + 1].Is("(")) && TextColumns.Contains(k.Name)) cur.str = true;
        }
        Finish();
    }

    // CREATE TABLE: IDENTITY → INTEGER PRIMARY KEY AUTOINCREMENT, text columns case-insensitive, (max) and storage clauses dropped
    static void CreateTable(List<Tok> t)
    {
        int open = t.FindIndex(x => x.Is("(")), close = Close(t, open);
        var defs = new List<List<Tok>> { new() };
        for (int i = open + 1, d = 0; i < close; i++)
        {
            if (t[i].Is("(")) d++; else if (t[i].Is(")")) d--;
            if (d == 0 && t[i].Is(",")) defs.Add(new List<Tok>()); else defs[^1].Add(t[i]);
        }
        bool identity = false;
        foreach (var def in defs)
        {
            def.RemoveAll(x => x.Is("clustered") || x.Is("nonclustered"));
            for (int i = 0; i < def.Count; i++)
                if (def[i].Is("with") && i + 1 < def.Count && def[i + 1].Is("(")) def.RemoveRange(i, Close(def, i + 1) - i + 1);
                else if (def[i].Is("collate") && i + 1 < def.Count) def[i + 1] = W("NOCASE");
            if (def.Count < 2 || def[0].Is("constraint") || def[0].Is("primary") || def[0].Is("unique") || def[0].Is("foreign") || def[0].Is("check")) continue;
            def[1] = W(def[1].Name);
            int after = 2;
            if (after < def.Count && def[after].Is("("))
            {
                int c = Close(def, after);
                if (def[after + 1].Is("max")) def.RemoveRange(after, c - after + 1); else after = c + 1;
            }
            int id = def.FindIndex(x => x.Is("identity"));
            if (id >= 0)
            {
                identity = true;
                // The IDENTITY seed and increment are dropped, so keys count up from 1 by 1
                // whatever was declared.
                def.RemoveRange(id, id + 1 < def.Count && def[id + 1].Is("(") ? Close(def, id + 1) - id + 1 : 1);
                def[1] = W("INTEGER");
                int pk = def.FindIndex(x => x.Is("key"));
                if (pk >= 0) def.Insert(pk + 1, W("AUTOINCREMENT")); else def.InsertRange(after, new[] { W("PRIMARY"), W("KEY"), W("AUTOINCREMENT") });
            }
            else if ((def[1].T.Contains("char", StringComparison.OrdinalIgnoreCase) || def[1].T.Contains("text", StringComparison.OrdinalIgnoreCase)) && !def.Any(x => x.Is("collate")))
                def.InsertRange(after, new[] { W("COLLATE"), W("NOCASE") });
        }
        if (identity) defs.RemoveAll(def => def.Count > 1 && (def[0].Is("primary") || def[0].Is("constraint") && def.Any(x => x.Is("primary"))));
        var body = new List<Tok>(t.Take(open + 1));
        for (int i = 0; i < defs.Count; i++) { if (i > 0) body.Add(new Tok(K.Punct, ",")); body.AddRange(defs[i]); }
        body.Add(new Tok(K.Punct, ")"));
        t.Clear(); t.AddRange(body);
    }

    // Dates are kept as ISO text; midnight is written as the bare date so that col='2026-12-10' matches as on SQL Server.
    public static string DateText(DateTime d) => d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : d.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", Inv);

    public static string NormDate(string s)
    {
        var m = DateRx.Match(s);
        if (!m.Success) return null;
        try
        {
            int G(int n) => m.Groups[n].Success ? int.Parse(m.Groups[n].Value) : 0;
            var d = new DateTime(G(1), G(2), G(3), G(4), G(5), G(6));
            if (m.Groups[7].Success) d = d.AddTicks(long.Parse(m.Groups[7].Value.PadRight(7, '0')));
            return DateText(d);
        }
        catch (ArgumentException) { return null; }
    }

    public static DateTime? ParseDate(object v)
    {
        if (v is not string s) return null;
        s = NormDate(s.Trim()) ?? s;
        return DateTime.TryParse(s, Inv, DateTimeStyles.None, out var d) ? d : null;
    }

    static object N(object v) => v is DBNull ? null : v;
    static string S(object v) => N(v) switch { null => null, string s => s, double f => f.ToString("R", Inv), var o => Convert.ToString(o, Inv) };

    /// <summary>
    /// A unit matching no case counts days here, whereas SQL Server rejects an unknown datediff
    /// unit with an error; Add and Part below likewise fall back to days and day of month.
    /// </summary>
    static long? Diff(string u, DateTime a, DateTime b) => u switch
    {
        "year" or "yy" or "yyyy" => b.Year - a.Year,
        "quarter" or "qq" or "q" => (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3,
        "month" or "mm" or "m" => (b.Year - a.Year) * 12 + b.Month - a.Month,
        "week" or "wk" or "ww" => (b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).Days / 7,
        "hour" or "hh" => (b.Date.AddHours(b.Hour) - a.Date.AddHours(a.Hour)).Ticks / TimeSpan.TicksPerHour,
        "minute" or "mi" or "n" => (long)(b.AddTicks(-(b.Ticks % TimeSpan.TicksPerMinute)) - a.AddTicks(-(a.Ticks % TimeSpan.TicksPerMinute))).TotalMinutes,
        "second" or "ss" or "s" => (long)(b.AddTicks(-(b.Ticks % TimeSpan.TicksPerSecond)) - a.AddTicks(-(a.Ticks % TimeSpan.TicksPerSecond))).TotalSeconds,
        "millisecond" or "ms" => (long)(b - a).TotalMilliseconds,
        _ => (b.Date - a.Date).Days,
    };

    static object Add(string u, double n, DateTime d) => DateText(u switch
    {
        "year" or "yy" or "yyyy" => d.AddYears((int)n),
        "quarter" or "qq" or "q" => d.AddMonths(3 * (int)n),
        "month" or "mm" or "m" => d.AddMonths((int)n),
        "week" or "wk" or "ww" => d.AddDays(7 * (int)n),
        "hour" or "hh" => d.AddHours((int)n),
        "minute" or "mi" or "n" => d.AddMinutes((int)n),
        "second" or "ss" or "s" => d.AddSeconds((int)n),
        "millisecond" or "ms" => d.AddMilliseconds((int)n),
        _ => d.AddDays((int)n),
    });

    /// <summary>
    /// Week and weekday always count from Sunday, as under SQL Server's default DATEFIRST of 7, and
    /// ignore any SET DATEFIRST.
    /// </summary>
    static object Part(string u, DateTime d) => (long)(u switch
    {
        "year" or "yy" or "yyyy" => d.Year,
        "quarter" or "qq" or "q" => (d.Month + 2) / 3,
        "month" or "mm" or "m" => d.Month,
        "dayofyear" or "dy" or "y" => d.DayOfYear,
        "week" or "wk" or "ww" => (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1,
        "weekday" or "dw" => (int)d.DayOfWeek + 1,
        "hour" or "hh" => d.Hour,
        "minute" or "mi" or "n" => d.Minute,
        "second" or "ss" or "s" => d.Second,
        "millisecond" or "ms" => d.Millisecond,
        _ => d.Day,
    });

    static object Convert_(object[] a)
    {
        string type = (string)a[0]; int len = Convert.ToInt32(a[1]); object x = N(a[2]);
        if (x == null) return null;
        if (type.Contains("char") || type.Contains("text"))
        {
            // Any string that parses as a date is reformatted with the style, though SQL Server
            // ignores the style when converting text to text.
            string s = S(x); var d = a.Length > 3 ? ParseDate(x) : null;
            if (d != null)
                s = d.Value.ToString(Convert.ToInt32(a[3]) switch
                {
                    23 => "yyyy-MM-dd", 111 => "yyyy/MM/dd", 112 => "yyyyMMdd", 102 => "yyyy.MM.dd", 101 => "MM/dd/yyyy", 103 => "dd/MM/yyyy",
                    8 or 24 or 108 => "HH:mm:ss", 21 or 121 => "yyyy-MM-dd HH:mm:ss.fff", 126 => "yyyy-MM-ddTHH:mm:ss.fff", _ => "yyyy-MM-dd HH:mm:ss",
                }, Inv);
            // A length of -1, from CONVERT without a length, leaves the text whole; SQL Server
            // cuts char and varchar without a length to 30.
            return len > 0 && s.Length > len ? s[..len] : s;
        }
        // Text such as '3.7' is truncated to 3 here, where SQL Server fails to convert it to an
        // integer type.
        if (type is "int" or "bigint" or "smallint" or "tinyint" or "bit") return x is long ? x : (long)Convert.ToDouble(S(x).Trim(), Inv);
        if (type is "float" or "real" or "decimal" or "numeric" or "money") return Convert.ToDouble(x is string ? S(x).Trim() : x, Inv);
        if (type.StartsWith("date") || type == "smalldatetime") { var d = ParseDate(x); return d == null ? null : type == "date" ? d.Value.ToString("yyyy-MM-dd", Inv) : DateText(d.Value); }
        return x;
    }

    public static void Register(SqliteConnection c)
    {
        c.CreateFunction("datediff", (string u, object a, object b) => ParseDate(N(a)) is DateTime x && ParseDate(N(b)) is DateTime y ? Diff(u, x, y) : null);
        c.CreateFunction("dateadd", (string u, double n, object d) => ParseDate(N(d)) is DateTime x ? Add(u, n, x) : null);
        c.CreateFunction("datepart", (string u, object d) => ParseDate(N(d)) is DateTime x ? Part(u, x) : null);
        // DATENAME here gives the number as text, so month and weekday come back as digits instead
        // of the names SQL Server returns.
        c.CreateFunction("datename", (string u, object d) => ParseDate(N(d)) is DateTime x ? S(Part(u, x)) : null);
        c.CreateFunction("year", (object d) => ParseDate(N(d)) is DateTime x ? Part("year", x) : null);
        c.CreateFunction("month", (object d) => ParseDate(N(d)) is DateTime x ? Part("month", x) : null);
        c.CreateFunction("day", (object d) => ParseDate(N(d)) is DateTime x ? Part("day", x) : null);
        // TrimEnd drops all trailing whitespace, tabs and newlines included, while SQL Server's
        // LEN ignores only trailing spaces.
        c.CreateFunction("len", (object s) => S(s) is string x ? (object)(long)x.TrimEnd().Length : null);
        // An empty search string gives the start position (1 by default) instead of SQL Server's
        // 0, and a start past the end makes IndexOf throw rather than return 0.
        c.CreateFunction("charindex", (object[] a) => S(a[0]) is string f && S(a[1]) is string s ? (object)(long)(s.IndexOf(f, Math.Max(0, a.Length > 2 ? Convert.ToInt32(a[2]) - 1 : 0), StringComparison.OrdinalIgnoreCase) + 1) : null);
        // A negative length is clamped to 0 and gives an empty string, where SQL Server raises an
        // error for LEFT and RIGHT.
        c.CreateFunction("msleft", (object s, long n) => S(s) is string x ? x[..(int)Math.Clamp(n, 0, x.Length)] : null);
        c.CreateFunction("msright", (object s, long n) => S(s) is string x ? x[^(int)Math.Clamp(n, 0, x.Length)..] : null);
        c.CreateFunction("msconvert", (object[] a) => Convert_(a));
        c.CreateFunction("msdate", (object v) => N(v) is string s && ParseDate(s) is DateTime d ? DateText(d) : N(v));
    }
}
