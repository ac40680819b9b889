using System.Diagnostics;
using System.Data.SqlClient;
using NPOI.HSSF.UserModel;
using Xunit;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace WorkFlow.Tests;

// Starts the program with the README's start script on free ports and a fresh database, once for all tests.
public sealed class Site : IDisposable
{
    public static readonly string Root = FindRoot();
    public readonly string Url;
    /// <summary>
    /// A new folder for every run, so leftover files from an earlier run are never reused.
    /// </summary>
    public readonly string RunDir = Path.Combine(Path.GetTempPath(), "workflow-test-" + Guid.NewGuid().ToString("N"));
    readonly Dictionary<string, string> env = new();

    public Site()
    {
        env["RUN_DIR"] = RunDir;
        // The ports are handed to run.sh through the environment; Url below is built from the same
        // HTTP_PORT.
        env["HTTP_PORT"] = FreePort().ToString();
        env["FCGI_PORT"] = FreePort().ToString();
        env["SQL_PORT"] = FreePort().ToString();
        env["NO_BUILD"] = "1";
        Run("start");
        // Url is set only after start succeeded, because Run throws on a nonzero exit.
        Url = "http://127.0.0.1:" + env["HTTP_PORT"];
    }

    public void Dispose()
    {
        // The site is stopped before its folder is removed; an IOException from the delete is
        // ignored so teardown still finishes.
        Run("stop");
        try { Directory.Delete(RunDir, true); } catch (IOException) { }
    }

    // Runs SQL through the program's own database server (the SQL Server stand-in), for rows a test needs as given.
    public int Sql(string sql) => Query(sql, c => c.ExecuteNonQuery());

    /// <summary>
    /// A NULL or an empty result comes back as "", so tests can compare plain strings.
    /// </summary>
    public string Scalar(string sql) => Query(sql, c => Convert.ToString(c.ExecuteScalar()));

    T Query<T>(string sql, Func<SqlCommand, T> run)
    {
        // Each statement opens its own connection to the test database on SQL_PORT.
        using var con = new SqlConnection($"Data Source=127.0.0.1,{env["SQL_PORT"]};Initial Catalog=WorkFlow;User ID=sa;Password=x");
        con.Open();
        using var cmd = new SqlCommand(sql, con);
        return run(cmd);
    }

    void Run(string verb)
    {
        var psi = new ProcessStartInfo("bash", $"run.sh {verb}") { WorkingDirectory = Root, RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (var kv in env) psi.Environment[kv.Key] = kv.Value;
        using var p = Process.Start(psi);
        // Both outputs are kept only to go into the exception text when the script fails.
        string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
        p.WaitForExit();
        if (p.ExitCode != 0) throw new Exception($"run.sh {verb} failed: {output}");
    }

    static int FreePort()
    {
        // Port 0 lets the OS pick a free port; the listener is stopped again so run.sh can bind
        // that port.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static string FindRoot()
    {
        var dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "run.sh"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }
}

/// <summary>
/// Every class in the "site" collection shares one Site; xUnit does not run tests of the same
/// collection in parallel.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

// Drives pages as a browser does: GET, then POST the form with its fields and the event the Ext.Net stand-in's script would send.
public sealed class Browser
{
    readonly HttpClient http;
    public readonly CookieContainer Cookies = new();
    readonly string root;
    readonly bool anonymous;
    public string Html { get; private set; } = "";
    public Uri Location { get; private set; }
    public Dictionary<string, string> Fields { get; private set; } = new();

    // Unless `anonymous`, the first page other than Login.aspx is opened after logging in as its Account parameter (admin where it has none).
    public Browser(Site site, bool anonymous = false)
    {
        root = site.Url;
        this.anonymous = anonymous;
        // Redirects are followed, so Location ends up as the final page, for example Login.aspx
        // after being sent away from Main.
        http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true, UseCookies = true, CookieContainer = Cookies }) { Timeout = TimeSpan.FromMinutes(3) };
    }

    public void LogIn(string account, string password = "111")
    {
        Get("/Login.aspx");
        Post("LoginPage", new() { ["txtAccount"] = account, ["txtPSW"] = password });
    }

    void LogInFor(string path)
    {
        // Signs in only once per Browser: not when anonymous, not on the login page itself, and
        // not once the .ASPXAUTH cookie exists.
        if (anonymous || path.Contains("/Login.aspx") || Cookies.GetCookies(new Uri(root))[".ASPXAUTH"] != null) return;
        var account = Regex.Match(path, "[?&]Account=([^&]*)");
        // The account is unescaped; for "?Account=nobody", "nobody" is signed in.
        LogIn(account.Success ? Uri.UnescapeDataString(account.Groups[1].Value) : "admin");
    }

    public string Get(string path)
    {
        LogInFor(path);
        // Absolute addresses, such as iframe sources taken from a page, are requested as they are.
        var response = http.GetAsync(path.StartsWith("http") ? path : root + path).Result;
        return Load(response);
    }

    public byte[] GetBytes(string path)
    {
        LogInFor(path);
        return http.GetByteArrayAsync(root + path).Result;
    }

    // Posts the current form with `set` applied; `ext` is an event ("Button1:Click") or a DirectMethod ("LoginPage");
    // `select` posts a grid selection model's selected record ids.
    public string Post(string ext = null, Dictionary<string, string> set = null, string extraParams = null, string[] args = null, (string name, string file, byte[] data)? upload = null, (string name, string[] ids)? select = null)
        => Load(Send(ext, set, extraParams, args, upload, select));

    // Posts the same way and hands back the answer as it is (a file download), leaving the page where it was.
    public HttpResponseMessage Send(string ext = null, Dictionary<string, string> set = null, string extraParams = null, string[] args = null, (string name, string file, byte[] data)? upload = null, (string name, string[] ids)? select = null)
    {
        var form = new MultipartFormDataContent();
        // A copy, so the values read from the loaded page stay unchanged.
        var values = new Dictionary<string, string>(Fields);
        if (set != null) foreach (var kv in set) values[kv.Key] = kv.Value;
        // A colon marks an event ("GridPanel1:Command"); any other name is a DirectMethod.
        if (ext != null && ext.Contains(':')) values["__ExtEvent"] = ext;
        else if (ext != null) { values["__ExtMethod"] = ext; values["__ExtArgs"] = "[" + string.Join(",", (args ?? new string[0]).Select(a => "\"" + a.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"")) + "]"; }
        if (extraParams != null) values["__ExtParams"] = extraParams;
        // The selection's own field is dropped, and each id goes in as a separate part under the
        // same name, as a multi-select post does.
        if (select is { } sel) { values.Remove(sel.name); foreach (var id in sel.ids) form.Add(new StringContent(id, Encoding.UTF8), sel.name); }
        foreach (var kv in values) form.Add(new StringContent(kv.Value ?? "", Encoding.UTF8), kv.Key);
        if (upload is { } u) form.Add(new ByteArrayContent(u.data), u.name, u.file);
        // Posts back to the page last loaded, so a Get or Post must come first.
        return http.PostAsync(Location, form).Result;
    }

    public byte[] Download(string ext) => Send(ext).Content.ReadAsByteArrayAsync().Result;

    string Load(HttpResponseMessage response)
    {
        Html = response.Content.ReadAsStringAsync().Result;
        // The final address after any redirects.
        Location = response.RequestMessage.RequestUri;
        // Html and Location are already updated when this throws, so the failing page can be
        // inspected.
        if (!response.IsSuccessStatusCode) throw new Exception($"{(int)response.StatusCode} {Location}\n{Html}");
        Fields = ReadForm(Html);
        return Html;
    }

    // The text of the message box that X.Msg queued, or "".
    public string Message
    {
        get
        {
            // The box's inner markup runs up to the pair of closing divs; its tags are turned into
            // plain text.
            var m = Regex.Match(Html, "id=\"ext-msg\"[^>]*>(.*?)</div>\\s*</div>", RegexOptions.Singleline);
            return m.Success ? Text(m.Groups[1].Value) : "";
        }
    }

    // The src of the iframe that a Window loaded, or "".
    public static string Frame(string html, string window) =>
        WebUtility.HtmlDecode(Regex.Match(html, "id=\"" + window + "\".*?<iframe[^>]*src=\"([^\"]*)\"", RegexOptions.Singleline).Groups[1].Value);

    // The records of a grid's rows, as the client sends them (getRowsValues, the export's GridData).
    public static string Records(string html, string grid)
    {
        var table = Regex.Match(html, "id=\"" + grid + "\".*?</table>", RegexOptions.Singleline).Value;
        // Each row's data-r must hold one JSON record; two rows give "[{…},{…}]".
        return "[" + string.Join(",", Regex.Matches(table, "data-r=\"([^\"]*)\"").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value))) + "]";
    }

    // The record ids a selection model posts: its ticked rows' checkboxes and its hidden values.
    public static string[] Selected(string html, string name) =>
        Regex.Matches(html, "<input type=\"(checkbox|hidden)\" name=\"" + name + "\" value=\"([^\"]*)\"( checked)?").Where(m => m.Groups[1].Value == "hidden" || m.Groups[3].Success).Select(m => m.Groups[2].Value).ToArray();

    /// <summary>
    /// Tags become spaces so that words from neighbouring elements do not run together.
    /// </summary>
    public static string Text(string html) => WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]+>", " ")).Trim();

    static Dictionary<string, string> ReadForm(string html)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(html, "<input\\b[^>]*>", RegexOptions.IgnoreCase))
        {
            string tag = m.Value, name = Attr(tag, "name"), type = (Attr(tag, "type") ?? "text").ToLower();
            // Buttons and file inputs are left out, as a browser leaves them out of a plain form
            // post.
            if (name == null || type == "submit" || type == "button" || type == "file" || type == "image") continue;
            // Unticked checkboxes and radios are not posted at all.
            if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(tag, "\\bchecked\\b", RegexOptions.IgnoreCase)) continue;
            // A ticked checkbox with no value posts "on", as browsers do.
            fields[name] = Attr(tag, "value") ?? (type == "checkbox" ? "on" : "");
        }
        foreach (Match m in Regex.Matches(html, "<textarea\\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            string name = Attr(m.Groups[1].Value, "name");
            if (name != null) fields[name] = WebUtility.HtmlDecode(m.Groups[2].Value);
        }
        foreach (Match m in Regex.Matches(html, "<select\\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            string name = Attr(m.Groups[1].Value, "name");
            var selected = Regex.Match(m.Groups[2].Value, "<option\\b[^>]*\\bselected\\b[^>]*>", RegexOptions.IgnoreCase);
            // When no option is marked selected, the first option is posted, as a browser does.
            if (!selected.Success) selected = Regex.Match(m.Groups[2].Value, "<option\\b[^>]*>", RegexOptions.IgnoreCase);
            if (name != null && selected.Success) fields[name] = Attr(selected.Value, "value") ?? "";
        }
        return fields;
    }

    static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, "\\b" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
        // Only quoted attributes are found, and an unquoted one gives null; value="" yields "".
        return m.Success ? WebUtility.HtmlDecode(m.Groups[2].Success && m.Groups[2].Value != "" ? m.Groups[2].Value : m.Groups[3].Value) : null;
    }
}

// .xls workbooks as a user fills them in for an import.
public static class Xls
{
    /// <summary>
    /// A new workbook has no header row, so rows start at row 0 of Sheet1.
    /// </summary>
    public static byte[] Make(params string[][] rows) => Fill(null, rows);

    // The workbook (a downloaded template, or a new one) with `rows` written from its second row on (from the first for a new one).
    public static byte[] Fill(byte[] template, params string[][] rows)
    {
        var wb = template == null ? new HSSFWorkbook() : new HSSFWorkbook(new MemoryStream(template));
        var sheet = template == null ? wb.CreateSheet("Sheet1") : wb.GetSheetAt(0);
        // A template keeps its header in row 0, so filled rows start at row 1.
        int first = template == null ? 0 : 1;
        for (int r = 0; r < rows.Length; r++)
        {
            var row = sheet.CreateRow(first + r);
            for (int c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
        }
        var m = new MemoryStream();
        wb.Write(m);
        return m.ToArray();
    }

    public static string[] Header(byte[] xls)
    {
        var row = new HSSFWorkbook(new MemoryStream(xls)).GetSheetAt(0).GetRow(0);
        return Enumerable.Range(0, row.LastCellNum).Select(i => row.GetCell(i).StringCellValue).ToArray();
    }
}
