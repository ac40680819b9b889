/*
 * Integration tests that drive the CRM pages through `Browser` posts and check the results both in
 * the returned HTML and directly in the database through `site.Sql` and `site.Scalar`. The
 * constructor seeds users, two customers, their contacts and one FL category of each kind once,
 * into static fields that every test reads. The `Lxjl`, `Gh` and `Jnr` helpers insert rows
 * straight into the tables so a test can start from known data. `Open` and `Frame` then reach each
 * list page and its pop-up the way the shell does. Row and option helpers read cells and selected
 * values back out of the HTML.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace WorkFlow.Tests;

// CRM activities reached from the CRM shell: contact records (LXJL), customer care (KHGH), anniversaries (JNR),
// their add/edit windows, read-only views, sharing, the Excel template and import, and Main's anniversary notifier.
[Collection("site")]
public class CustomerActivityTests
{
    /// <summary>
    /// Fixture from the "site" collection; it gives access to the web pages and the database shared
    /// by every test class in that collection.
    /// </summary>
    readonly Site site;
    /// <summary>
    /// These are static because xUnit builds a new instance for each test, and the seeding must
    /// happen once per run. They hold database ids as strings, ready to splice into SQL and form
    /// values.
    /// </summary>
    static string kh1, kh2, lxr1, lxlx, xsjd, khzt, jnrlx;

    /// <summary>
    /// Seeding is guarded by a lock on the type plus the `kh1` null check. Tests that construct the
    /// class at the same time therefore insert the users, customers and categories only once.
    /// </summary>
    public CustomerActivityTests(Site site)
    {
        this.site = site;
        lock (typeof(CustomerActivityTests))
        {
            // `kh1` is assigned last of all the static fields, so this early return only fires
            // once every other field has been filled.
            if (kh1 != null) return;
            // Creates three active accounts: an owner (`u7`), a colleague to share with (`c7`) and
            // a user for the notifier test (`m7`). They copy admin's department and position, so
            // they pass the same lookups admin does.
            foreach (var (acc, name) in new[] { ("u7", "销售七"), ("c7", "同事七"), ("m7", "提醒七") })
                site.Sql($"insert into UserInfo(LoginAccount, Name, DepartmentId, Postion, state) select '{acc}', '{name}', DepartmentId, Postion, '是' from UserInfo where LoginAccount='admin'");
            site.Sql("insert into Customer(KHMC, KHBH, FZR) values('七号客户', 'K71', 'u7')");
            site.Sql("insert into Customer(KHMC, KHBH, FZR) values('七号二客户', 'K72', 'u7')");
            // The ids are read back by customer name, which relies on these names being unique in
            // `Customer`.
            string a = site.Scalar("select Id from Customer where KHMC='七号客户'"), b = site.Scalar("select Id from Customer where KHMC='七号二客户'");
            // Each customer gets its own contact. This lets the add pages' customer-to-contact
            // cascade show one contact and hide the other.
            site.Sql($"insert into Customer_LXR(XM, KHMC, FZR) values('王七', '{a}', 'u7')");
            site.Sql($"insert into Customer_LXR(XM, KHMC, FZR) values('赵七', '{b}', 'u7')");
            // Adds one FL category and returns the newest Id of that type. Inside the lock, that
            // is the row just inserted.
            string Fl(string name, string type)
            {
                site.Sql($"insert into FL(FLName, FLType) values('{name}', '{type}')");
                return site.Scalar($"select max(Id) from FL where FLType='{type}'");
            }
            (lxlx, xsjd, khzt, jnrlx) = (Fl("拜访七", "联系类型"), Fl("洽谈七", "销售阶段"), Fl("意向七", "客户状态"), Fl("生日七", "纪念日类型"));
            lxr1 = site.Scalar("select Id from Customer_LXR where XM='王七'");
            // Customer_GX ignores the record type: keep these ids away from the customers and contacts other tests share.
            foreach (string t in new[] { "Customer_LXJL", "Customer_GH", "CustomerJNR" })
                site.Sql($"insert into {t}(Id) values(7000); delete from {t} where Id=7000");
            (kh2, kh1) = (b, a);
        }
    }

    /// <summary>
    /// This is the local date in the same yyyy-MM-dd form the pages use for date fields. Tests that
    /// need "today" or "this week" rows store it.
    /// </summary>
    static string Today => DateTime.Now.ToString("yyyy-MM-dd");

    // The list page as the CRM shell's tab opens it (node id + ".aspx" + the shell's query string).
    Browser Open(string page, string account = "u7")
    {
        var b = new Browser(site);
        b.Get("/CRMManger/TheCustomer.aspx?Account=" + account);
        Assert.Contains($"data-id=\"{page}\"", b.Html);
        b.Get($"/CRMManger/{page}.aspx?Account={account}");
        return b;
    }

    // The page a list loaded into its Window5 (iframe), opened as the user's browser does.
    Browser Frame(Browser list)
    {
        // `Browser.Frame` reads the iframe src from the list's HTML. An empty src means the list
        // never opened the window, and that is caught here rather than as a failed `Get`.
        string src = Browser.Frame(list.Html, "Window5");
        Assert.NotEqual("", src);
        // A separate `Browser` keeps the frame's form state apart from the list's, as two
        // documents would be in a real browser.
        var f = new Browser(site);
        f.Get(src);
        return f;
    }

    /// <summary>
    /// Matches a whole table cell, so partial text does not count. For example, "七号客户" does not
    /// match a cell holding "七号二客户", and the type name "拜访七" does not match the subject cell
    /// "首次拜访七".
    /// </summary>
    static bool Row(Browser b, string text) => b.Html.Contains("<td>" + text + "</td>");

    /// <summary>
    /// Returns the text of the first option marked selected after the named select's opening tag.
    /// It returns an empty string when nothing matches.
    /// </summary>
    static string Option(Browser b, string select) =>
        Regex.Match(b.Html, $"<select name=\"{select}\".*?<option value=\"[^\"]*\" selected>([^<]*)<", RegexOptions.Singleline).Groups[1].Value;

    /// <summary>
    /// `max(Id)` picks the newest matching row. Tests rely on subjects being unique to the test
    /// that inserted them.
    /// </summary>
    string Id(string table, string where) => site.Scalar($"select max(Id) from {table} where {where}");


    /// <summary>
    /// Inserts a contact record owned and created by `u7`, using the seeded contact and categories.
    /// Only the subject, contact time and customer vary.
    /// </summary>
    void Lxjl(string zt, string lxsj, string kh) =>
        site.Sql($"insert into Customer_LXJL(KH, LXR, ZT, LXLX, LXSJ, FZR, XSJD, KHZT, CreateUser) values('{kh}', '{lxr1}', '{zt}', '{lxlx}', '{lxsj}', 'u7', '{xsjd}', '{khzt}', 'u7')");

    /// <summary>
    /// Inserts a care record for the first customer. The kind is written to `GHLX`, the column the
    /// add form's `GHLC` field saves into.
    /// </summary>
    void Gh(string zt, string ghrq, string ghlx) =>
        site.Sql($"insert into Customer_GH(GHZT, GHRQ, KH, LXR, ZXR, GHLX, CreateUser) values('{zt}', '{ghrq}', '{kh1}', '{lxr1}', 'u7', '{ghlx}', 'u7')");

    /// <summary>
    /// Inserts an anniversary for `u7` with a fixed anniversary text. Only the subject, reminder
    /// date `TXRQ` and calendar type vary; the default type is "公历".
    /// </summary>
    void Jnr(string zt, string txrq, string rllx = "公历") =>
        site.Sql($"insert into CustomerJNR(ZT, FZR, KH, LXR, JNRLX, RLLX, JNR, TXRQ) values('{zt}', 'u7', '{kh1}', '{lxr1}', '{jnrlx}', '{rllx}', '2000年1月2日', '{txrq}')");

    #region 联系记录
    /// <summary>
    /// Walks the add window from list to save, checks that the list reloads when the window closes,
    /// then reopens the record through the grid's Edit command and saves one change.
    /// </summary>
    [Fact]
    public void Contact_record_is_added_with_the_customer_contact_cascade_and_edited()
    {
        var list = Open("LXJL");
        list.Post("Button4:Click");
        var add = Frame(list);
        Assert.Equal("u7", add.Fields["FZR"]);
        // The `Search` post is the customer cascade. After choosing the first customer, only that
        // customer's contact may be offered.
        add.Post("Search", new() { ["KH"] = kh1 });
        Assert.Contains(">王七<", add.Html);
        Assert.DoesNotContain(">赵七<", add.Html);
        add.Post("Button3:Click", new() { ["LXR"] = lxr1, ["ZT"] = "首次拜访七", ["LXLX"] = lxlx, ["LXSJ"] = "2024-05-06", ["XSJD"] = xsjd, ["KHZT"] = khzt, ["XCHFRQ"] = "2024-06-01", ["XSJH"] = "报价", ["NR"] = "<p>谈了需求</p>" });
        Assert.Contains("保存成功", add.Message);
        // After saving, the frame returns script that closes `Window5` in the parent page. The
        // HTML is decoded first because the script arrives entity-encoded.
        Assert.Contains("parent.Ext.getCmp('Window5')", WebUtility.HtmlDecode(add.Html));
        string id = Id("Customer_LXJL", "ZT='首次拜访七'");
        // `FZR` and `CreateUser` both come from the `Account` query string, and the rich-text `NR`
        // is stored unchanged, tags included.
        Assert.Equal($"{kh1}|{lxr1}|u7|u7|<p>谈了需求</p>", site.Scalar($"select KH+'|'+LXR+'|'+FZR+'|'+CreateUser+'|'+NR from Customer_LXJL where Id={id}"));

        // Closing `Window5` is what makes the list reload. The new row, with the customer, contact
        // and type names in place of their ids, only shows after this post.
        list.Post("Window5Close");
        Assert.True(Row(list, "首次拜访七") && Row(list, "七号客户") && Row(list, "王七") && Row(list, "拜访七"));

        // A grid command carries the row's Id as a JSON extra parameter, just as the grid's client
        // script sends it.
        list.Post("GridPanel1:Command", extraParams: $"{{\"Id\":\"{id}\",\"command\":\"Edit\"}}");
        var edit = Frame(list);
        Assert.Equal(("首次拜访七", "王七", "洽谈七"), (edit.Fields["ZT"], Option(edit, "LXR"), Option(edit, "XSJD")));
        // Only the subject is posted; the other fields keep the values the edit form loaded.
        edit.Post("Button3:Click", new() { ["ZT"] = "二次拜访七" });
        Assert.Contains("保存成功", edit.Message);
        Assert.Equal("二次拜访七", site.Scalar($"select ZT from Customer_LXJL where Id={id}"));
    }

    /// <summary>
    /// `KSCX` picks a quick filter, and the hidden field named for each choice tells the page which
    /// one is on. A record dated today must pass the day, week and month filters, while one dated a
    /// year back must fail all three.
    /// </summary>
    [Fact]
    public void Contact_records_are_searched_and_quick_filtered_by_day_week_and_month()
    {
        Lxjl("今日七", Today, kh1);
        Lxjl("去年七", DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd"), kh2);
        var b = Open("LXJL");
        Assert.True(Row(b, "今日七") && Row(b, "去年七"));
        foreach (var (radio, hid) in new[] { ("1", "hidDay"), ("2", "hidWeek"), ("3", "hidMonth") })
        {
            b.Post("KSCXMethod", new() { ["KSCX"] = radio, [hid] = "1" });
            Assert.True(Row(b, "今日七") && !Row(b, "去年七"), hid);
        }
        // `KSCX` 0 turns quick filtering off, so last year's record returns.
        b.Post("KSCXMethod", new() { ["KSCX"] = "0" });
        Assert.True(Row(b, "去年七"));

        // Choosing a search field makes the page show that field's input. The customer input's div
        // must lose its `display:none` style.
        b.Post("ComboBox1:Select", new() { ["ComboBox1"] = "客户" });
        Assert.DoesNotContain("display:none", Regex.Match(b.Html, "<div id=\"KH\"[^>]*>").Value);
        b.Post("Button3:Click", new() { ["KH"] = kh2 });
        Assert.True(Row(b, "去年七") && !Row(b, "今日七"));
        // `KH` is cleared so the owner search is not also narrowed by the customer. Both records
        // belong to `u7`, so searching for `c7` leaves the grid empty.
        b.Post("ComboBox1:Select", new() { ["ComboBox1"] = "负责人", ["KH"] = "" });
        Assert.Contains("<option value=\"u7\">销售七</option>", b.Html);
        b.Post("Button3:Click", new() { ["FZR"] = "c7" });
        Assert.False(Row(b, "今日七") || Row(b, "去年七"));
    }

    /// <summary>
    /// Sharing goes through two buttons: `Button34` opens the user list for the checked records,
    /// then `Button36` saves the users checked there. Each share is one `Customer_GX` row typed
    /// "联系记录".
    /// </summary>
    [Fact]
    public void Contact_record_is_shared_shows_in_the_colleagues_tab_and_cannot_be_deleted_while_shared()
    {
        Lxjl("共享七", "2024-01-02", kh1);
        string id = Id("Customer_LXJL", "ZT='共享七'");
        var b = Open("LXJL");
        b.Post("Button34:Click");
        Assert.Contains("请选择共享的联系记录", b.Message);
        b.Post("Button34:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        Assert.True(Row(b, "同事七") && Row(b, "提醒七"));
        b.Post("Button36:Click", select: ("CheckboxSelectionModel1", new[] { "c7" }));
        Assert.Contains("保存成功", b.Message);
        Assert.Equal("1", site.Scalar($"select count(*) from Customer_GX where CustomerId='{id}' and GXR='c7' and CreateUser='u7' and Type='联系记录'"));

        // The colleague's own tab lists only records they own. Shared ones appear on tab 1.
        var c = Open("LXJL", "c7");
        Assert.False(Row(c, "共享七"));
        c.Post("TabPanel1:TabChange", new() { ["TabPanel1"] = "1" });
        Assert.True(Row(c, "共享七"));

        // Deleting while a share exists must leave the row in place; only after `Button35` cancels
        // the share does the same delete remove it.
        b.Post("btDelete:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        Assert.Equal("1", site.Scalar($"select count(*) from Customer_LXJL where Id={id}"));
        b.Post("Button35:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        Assert.Contains("取消共享成功", b.Message);
        b.Post("btDelete:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        Assert.Contains("删除成功", b.Message);
        Assert.Equal("0", site.Scalar($"select count(*) from Customer_LXJL where Id={id}"));
    }

    /// <summary>
    /// The download must be byte-for-byte the template file shipped with the site. The import must
    /// then map names back to ids and skip rows that name an unknown customer.
    /// </summary>
    [Fact]
    public void Contact_record_template_is_downloaded_and_an_import_adds_its_rows()
    {
        var b = Open("LXJL");
        byte[] xls = b.Download("Button32:Click");
        Assert.Equal(File.ReadAllBytes(Path.Combine(Site.Root, "001_WorkFlow/src/CRMManger/DRMBFile/Notes.xls")), xls);
        string hex = Convert.ToHexString(xls);
        int at = 0;
        // Each header is searched in UTF-16LE form, starting where the previous header was found.
        // The loop therefore also checks that the columns come in this order.
        foreach (string name in new[] { "客户名称", "联系人", "主题", "联系类型", "联系时间", "负责人", "销售阶段", "客户状态", "下次回访日期", "销售计划", "内容" })
            Assert.True((at = hex.IndexOf(Convert.ToHexString(Encoding.Unicode.GetBytes(name)), at)) > 0, name);

        b.Post("Button1:Click");
        // A file that is not `.xls` is refused by its name alone; the one-byte content is never
        // read as a workbook.
        b.Post("Button2:Click", upload: ("FileUploadField1", "notes.txt", new byte[] { 1 }));
        Assert.Contains("只能导入Excel格式的文件", b.Message);
        // The first row names existing customer, contact, user and categories. The second names an
        // unknown customer, so it must be skipped while the first is imported.
        b.Post("Button2:Click", upload: ("FileUploadField1", "notes.xls", Xls.Fill(xls,
            new[] { "七号客户", "王七", "导入七", "拜访七", "2024-03-01", "销售七", "洽谈七", "意向七", "2024-04-01", "年度计划", "电话沟通" },
            new[] { "没有这个客户", "王七", "跳过七", "拜访七", "2024-03-01", "销售七", "洽谈七", "意向七" })));
        Assert.Contains("导入成功", b.Message);
        Assert.True(Row(b, "导入七"));
        // Every name in the imported row is stored as its id: the customer as `kh1`, the owner
        // "销售七" as `u7`, and so on. Convert style 120 cut to 10 characters keeps only the
        // yyyy-mm-dd part of `LXSJ`.
        Assert.Equal($"{kh1}|{lxr1}|{lxlx}|u7|{xsjd}|{khzt}|2024-03-01|u7", site.Scalar("select KH+'|'+LXR+'|'+LXLX+'|'+FZR+'|'+XSJD+'|'+KHZT+'|'+convert(varchar(10),LXSJ,120)+'|'+CreateUser from Customer_LXJL where ZT='导入七'"));
        Assert.Equal("0", site.Scalar("select count(*) from Customer_LXJL where ZT='跳过七'"));
    }

    [Fact]
    public void Contact_record_read_only_view_opens_from_the_grid()
    {
        Lxjl("查看七", "2024-02-03", kh1);
        string id = Id("Customer_LXJL", "ZT='查看七'");
        var b = Open("LXJL");
        // The grid opens the view in a new window from client script, so the test checks that the
        // script is present and then fetches `LookLXJL.aspx` itself with the row's id.
        Assert.Contains("window.open('LookLXJL.aspx?Id='+record.id)", WebUtility.HtmlDecode(b.Html));
        Assert.Contains($"data-id=\"{id}\"", b.Html);
        var v = new Browser(site);
        v.Get("/CRMManger/LookLXJL.aspx?Id=" + id);
        // The view shows its values as selected options and fields, with ids resolved to names.
        // The owner `u7` appears as "销售七".
        Assert.Equal(("查看七", "七号客户", "王七", "拜访七", "销售七"), (v.Fields["ZT"], Option(v, "KH"), Option(v, "LXR"), Option(v, "LXLX"), Option(v, "FZR")));
    }
    #endregion

    #region 客户关怀
    /// <summary>
    /// The care form's executor `ZXR` defaults to the account. The `GHLC` field is saved into the
    /// `GHLX` column, as the `Scalar` check shows.
    /// </summary>
    [Fact]
    public void Customer_care_is_added_and_edited()
    {
        var list = Open("KHGH");
        list.Post("Button4:Click");
        var add = Frame(list);
        Assert.Equal("u7", add.Fields["ZXR"]);
        add.Post("Search", new() { ["KH"] = kh1 });
        Assert.Contains(">王七<", add.Html);
        add.Post("Button3:Click", new() { ["GHZT"] = "节日问候七", ["GHRQ"] = "2024-02-10", ["LXR"] = lxr1, ["GHLC"] = "短信", ["GHNR"] = "新年好", ["KHFK"] = "谢谢", ["MSXX"] = "春节" });
        Assert.Contains("保存成功", add.Message);
        string id = Id("Customer_GH", "GHZT='节日问候七'");
        Assert.Equal($"{kh1}|{lxr1}|u7|短信|新年好|谢谢|春节|u7", site.Scalar($"select KH+'|'+LXR+'|'+ZXR+'|'+GHLX+'|'+GHNR+'|'+KHFK+'|'+MSXX+'|'+CreateUser from Customer_GH where Id={id}"));
        // Here the list is refreshed through its store with `Window5` posted as closed, rather
        // than through the `Window5Close` handler used on the contact record page.
        list.Post("Store1:RefreshData", new() { ["Window5"] = "0" });
        Assert.True(Row(list, "节日问候七") && Row(list, "短信"));

        list.Post("GridPanel1:Command", extraParams: $"{{\"Id\":\"{id}\",\"command\":\"Edit\"}}");
        var edit = Frame(list);
        Assert.Equal(("节日问候七", "王七", "短信"), (edit.Fields["GHZT"], Option(edit, "LXR"), Option(edit, "GHLC")));
        edit.Post("Button3:Click", new() { ["GHLC"] = "电话" });
        Assert.Contains("保存成功", edit.Message);
        Assert.Equal("电话", site.Scalar($"select GHLX from Customer_GH where Id={id}"));
    }

    /// <summary>
    /// Quick filters 1 to 3 must all include a record dated today and exclude one from 2020. Filter
    /// 4 must do the reverse for this pair.
    /// </summary>
    [Fact]
    public void Customer_care_is_searched_and_quick_filtered_by_week_month_and_kind()
    {
        Gh("本周邮件七", Today, "邮件");
        Gh("旧电话七", "2020-01-01", "电话");
        var b = Open("KHGH");
        Assert.True(Row(b, "本周邮件七") && Row(b, "旧电话七"));
        foreach (string radio in new[] { "1", "2", "3" })
        {
            b.Post("KSCXMethod", new() { ["KSCX"] = radio });
            Assert.True(Row(b, "本周邮件七") && !Row(b, "旧电话七"), radio);
        }
        b.Post("KSCXMethod", new() { ["KSCX"] = "4" });
        Assert.True(Row(b, "旧电话七") && !Row(b, "本周邮件七"));
        b.Post("KSCXMethod", new() { ["KSCX"] = "0" });
        // The care-date search takes a start and end date. The window from December 2019 to
        // February 2020 holds only the 2020-01-01 record.
        b.Post("ComboBox1:Select", new() { ["ComboBox1"] = "关怀日期" });
        b.Post("Button3:Click", new() { ["GHRQStart"] = "2019-12-01", ["GHRQEnd"] = "2020-02-01" });
        Assert.True(Row(b, "旧电话七") && !Row(b, "本周邮件七"));
    }

    [Fact]
    public void Customer_care_is_shared_with_a_colleague_and_cannot_be_deleted_while_shared()
    {
        Gh("共享关怀七", "2024-03-03", "其它");
        string id = Id("Customer_GH", "GHZT='共享关怀七'");
        var b = Open("KHGH");
        b.Post("Button34:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        // On this page the user list's selection model is `CheckboxSelectionModel3`, not
        // `CheckboxSelectionModel1` as on the contact record and anniversary pages.
        b.Post("Button36:Click", select: ("CheckboxSelectionModel3", new[] { "c7" }));
        Assert.Contains("保存成功", b.Message);
        var c = Open("KHGH", "c7");
        c.Post("TabPanel1:TabChange", new() { ["TabPanel1"] = "1" });
        Assert.True(Row(c, "共享关怀七"));
        b.Post("btDelete:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        Assert.Equal("1", site.Scalar($"select count(*) from Customer_GH where Id={id}"));
        b.Post("Button35:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        b.Post("btDelete:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        Assert.Equal("0", site.Scalar($"select count(*) from Customer_GH where Id={id}"));
    }

    [Fact]
    public void Customer_care_read_only_view_opens_from_the_grid()
    {
        Gh("查看关怀七", "2024-04-04", "邮件");
        string id = Id("Customer_GH", "GHZT='查看关怀七'");
        var b = Open("KHGH");
        Assert.Contains("window.open('LookGH.aspx?Id='+record.id)", WebUtility.HtmlDecode(b.Html));
        var v = new Browser(site);
        v.Get("/CRMManger/LookGH.aspx?Id=" + id);
        Assert.Equal(("查看关怀七", "七号客户", "王七", "邮件"), (v.Fields["GHZT"], Option(v, "KH"), Option(v, "LXR"), Option(v, "GHLC")));
    }
    #endregion

    #region 客户纪念日
    /// <summary>
    /// A customer owned by `x7` must not be offered to `u7` in the list or the add form.
    /// `ChangeMonth` rebuilds the day list for the chosen year and month: February 2024, a leap
    /// year, ends at 29 and April at 30.
    /// </summary>
    [Fact]
    public void Anniversary_is_added_with_the_days_in_month_cascade_and_edited()
    {
        site.Sql("insert into Customer(KHMC, FZR) values('别人的客户七', 'x7')");
        var list = Open("JNR");
        Assert.Contains(">七号客户<", list.Html);
        Assert.DoesNotContain(">别人的客户七<", list.Html);
        list.Post("Button4:Click");
        var add = Frame(list);
        Assert.Equal("u7", add.Fields["FZR"]);
        Assert.DoesNotContain(">别人的客户七<", add.Html);
        add.Post("ChangeMonth", new() { ["Year"] = "2024", ["Month"] = "2" });
        Assert.Contains(">29日<", add.Html);
        Assert.DoesNotContain(">30日<", add.Html);
        add.Post("ChangeMonth", new() { ["Month"] = "4" });
        Assert.Contains(">30日<", add.Html);
        Assert.DoesNotContain(">31日<", add.Html);
        add.Post("Search", new() { ["KH"] = kh1 });
        // The year and month stay from the last `ChangeMonth` post, so day 30 is stored as
        // "2024年4月30日". The calendar type defaults to "公历".
        add.Post("Button3:Click", new() { ["ZT"] = "成立纪念七", ["LXR"] = lxr1, ["JNRLX"] = jnrlx, ["Day"] = "30", ["TXRQ"] = "2024-04-29", ["BZ"] = "送花" });
        Assert.Contains("保存成功", add.Message);
        string id = Id("CustomerJNR", "ZT='成立纪念七'");
        Assert.Equal($"u7|{kh1}|{lxr1}|{jnrlx}|公历|2024年4月30日|2024-04-29", site.Scalar($"select FZR+'|'+KH+'|'+LXR+'|'+JNRLX+'|'+RLLX+'|'+JNR+'|'+convert(varchar(10),TXRQ,120) from CustomerJNR where Id={id}"));
        list.Post("Window5Close");
        Assert.True(Row(list, "成立纪念七") && Row(list, "2024年4月30日"));

        list.Post("GridPanel1:Command", extraParams: $"{{\"Id\":\"{id}\",\"command\":\"Edit\"}}");
        var edit = Frame(list);
        // Editing splits the stored date text back into the Year, Month and Day selects. Posting
        // only Day 1 then stores "2024年4月1日".
        Assert.Equal(("2024年", "4月", "30日", "送花"), (Option(edit, "Year"), Option(edit, "Month"), Option(edit, "Day"), edit.Fields["BZ"]));
        edit.Post("Button3:Click", new() { ["Day"] = "1" });
        Assert.Contains("保存成功", edit.Message);
        Assert.Equal("2024年4月1日", site.Scalar($"select JNR from CustomerJNR where Id={id}"));
    }

    /// <summary>
    /// `RLLX` value 1 switches the form to the lunar month and day selects (`Month1`, `Day1`) and
    /// hides the solar month. Month 1, day 15 of 1990 must be stored exactly as asserted.
    /// </summary>
    [Fact]
    public void Lunar_anniversary_is_stored_with_its_lunar_month_and_day()
    {
        var add = new Browser(site);
        add.Get("/CRMManger/AddJNR.aspx?Account=u7");
        add.Post("RLLX:Change", new() { ["RLLX"] = "1" });
        Assert.DoesNotContain("display:none", Regex.Match(add.Html, "<div id=\"Month1\"[^>]*>").Value);
        Assert.Contains("display:none", Regex.Match(add.Html, "<div id=\"Month\"[^>]*>").Value);
        add.Post("Month1:Select", new() { ["Month1"] = "1" });
        add.Post("Button3:Click", new() { ["ZT"] = "农历生日七", ["KH"] = kh1, ["Year"] = "1990", ["Day1"] = "15", ["TXRQ"] = "2025-02-12" });
        Assert.Contains("保存成功", add.Message);
        Assert.Equal("农历|1990年正月十五", site.Scalar("select RLLX+'|'+JNR from CustomerJNR where ZT='农历生日七'"));
    }

    /// <summary>
    /// A lunar record owned by `m7` is opened for edit by `u7`. The owner field must still show
    /// `m7`, and the page must report that loading failed.
    /// </summary>
    [Fact]
    public void Anniversary_that_cannot_be_loaded_for_editing_keeps_its_owner_and_says_so()
    {
        site.Sql($"insert into CustomerJNR(ZT, FZR, KH, RLLX, JNR, TXRQ) values('农历编辑七', 'm7', '{kh1}', '农历', '1990年正月十五', '2025-02-12')");
        var edit = new Browser(site);
        edit.Get("/CRMManger/AddJNR.aspx?Account=u7&Id=" + Id("CustomerJNR", "ZT='农历编辑七'"));
        Assert.Equal("m7", edit.Fields["FZR"]);
        Assert.Contains("加载失败", edit.Message);
    }

    [Fact]
    public void Anniversary_view_changes_month_and_the_search_lists_every_anniversary_date()
    {
        site.Sql($"insert into CustomerJNR(ZT, FZR, KH, RLLX, JNR) values('甲纪念七', 'u7', '{kh1}', '公历', '2001年3月4日')");
        site.Sql($"insert into CustomerJNR(ZT, FZR, KH, RLLX, JNR) values('乙纪念七', 'u7', '{kh1}', '公历', '2002年5月6日')");
        var v = new Browser(site);
        v.Get("/CRMManger/LookJNR.aspx?Id=" + Id("CustomerJNR", "ZT='甲纪念七'"));
        // 2000 is a leap year because it is divisible by 400. The read-only view's day list must
        // therefore end at 29 for February.
        v.Post("ChangeMonth", new() { ["Year"] = "2000", ["Month"] = "2" });
        Assert.Contains(">29日<", v.Html);
        Assert.DoesNotContain(">30日<", v.Html);
        var b = Open("JNR");
        b.Post("ComboBox1:Select", new() { ["ComboBox1"] = "纪念日" });
        // Choosing the anniversary search field fills the `JNRInfomation` select with the stored
        // date texts. Both inserted dates must be among its options.
        string dates = Regex.Match(b.Html, "<select name=\"JNRInfomation\".*?</select>", RegexOptions.Singleline).Value;
        Assert.True(dates.Contains("2001年3月4日") && dates.Contains("2002年5月6日"), dates);
    }

    /// <summary>
    /// Reminder dates today, tomorrow and 2019 are checked against each quick filter. Filter 2
    /// keeps only today, filter 4 keeps tomorrow but not today, and filter 1 keeps today but not
    /// 2019. The calendar-type search then finds only the lunar record.
    /// </summary>
    [Fact]
    public void Anniversaries_are_searched_and_quick_filtered_by_reminder_date()
    {
        Jnr("今日提醒七", Today);
        Jnr("明日提醒七", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), "农历");
        Jnr("往年提醒七", "2019-06-06");
        var b = Open("JNR");
        Assert.True(Row(b, "今日提醒七") && Row(b, "明日提醒七") && Row(b, "往年提醒七"));
        b.Post("KSCXMethod", new() { ["KSCX"] = "2" });
        Assert.True(Row(b, "今日提醒七") && !Row(b, "明日提醒七") && !Row(b, "往年提醒七"));
        b.Post("KSCXMethod", new() { ["KSCX"] = "4" });
        Assert.True(Row(b, "明日提醒七") && !Row(b, "今日提醒七"));
        b.Post("KSCXMethod", new() { ["KSCX"] = "1" });
        Assert.True(Row(b, "今日提醒七") && !Row(b, "往年提醒七"));
        b.Post("KSCXMethod", new() { ["KSCX"] = "0" });
        b.Post("ComboBox1:Select", new() { ["ComboBox1"] = "日历类型" });
        b.Post("Button3:Click", new() { ["RLLX"] = "农历" });
        Assert.True(Row(b, "明日提醒七") && !Row(b, "今日提醒七"));
    }

    [Fact]
    public void Anniversary_is_shared_with_a_colleague_and_cannot_be_deleted_while_shared()
    {
        Jnr("共享纪念七", "2024-05-05");
        string id = Id("CustomerJNR", "ZT='共享纪念七'");
        var b = Open("JNR");
        b.Post("Button34:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        b.Post("Button36:Click", select: ("CheckboxSelectionModel1", new[] { "c7" }));
        Assert.Contains("保存成功", b.Message);
        var c = Open("JNR", "c7");
        c.Post("TabPanel1:TabChange", new() { ["TabPanel1"] = "1" });
        Assert.True(Row(c, "共享纪念七"));
        b.Post("btDelete:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        Assert.Equal("1", site.Scalar($"select count(*) from CustomerJNR where Id={id}"));
        b.Post("Button35:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        b.Post("btDelete:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        Assert.Equal("0", site.Scalar($"select count(*) from CustomerJNR where Id={id}"));
    }

    /// <summary>
    /// The record is added as `m7` with today's reminder date. `m7`'s Main counter must then read
    /// 1, and the count depends on `m7` having no other anniversary due today.
    /// </summary>
    [Fact]
    public void Anniversary_due_today_shows_in_Mains_counter_and_list_and_in_its_read_only_view()
    {
        var add = new Browser(site);
        add.Get("/CRMManger/AddJNR.aspx?Account=m7");
        add.Post("ChangeMonth", new() { ["Year"] = "2015", ["Month"] = "6" });
        add.Post("Button3:Click", new() { ["ZT"] = "签约周年七", ["KH"] = kh1, ["JNRLX"] = jnrlx, ["Day"] = "18", ["TXRQ"] = Today });
        Assert.Contains("保存成功", add.Message);

        var main = new Browser(site);
        main.LogIn("m7");
        main.Post("Task1:Update");
        Assert.Contains("客户纪念日:1", main.Html);
        // The link shows the due records on Main itself, where each row carries its id for the
        // read-only view.
        main.Post("LinkButton5:Click");
        Assert.True(Row(main, "签约周年七") && Row(main, "七号客户") && Row(main, "2015年6月18日"));

        string id = Id("CustomerJNR", "ZT='签约周年七'");
        Assert.Contains($"data-id=\"{id}\"", main.Html);
        var v = new Browser(site);
        v.Get("/CRMManger/LookJNR.aspx?Id=" + id);
        // The view resolves `FZR` to the owner's name and the type id to the seeded type's name.
        Assert.Equal(("签约周年七", "提醒七", "2015年", "6月", "18日", "生日七"), (v.Fields["ZT"], Option(v, "FZR"), Option(v, "Year"), Option(v, "Month"), Option(v, "Day"), Option(v, "JNRLX")));
    }
    #endregion

    /// <summary>
    /// The checks run in order: a missing customer first, then an empty subject. The customer
    /// posted in the second post stays in the form, so the third post saves. Re-posting the same
    /// form must be refused as a duplicate, leaving one row.
    /// </summary>
    [Fact]
    public void Add_pages_refuse_a_missing_customer_or_subject_and_a_duplicate_contact_record()
    {
        var lx = new Browser(site);
        lx.Get("/CRMManger/AddLXJL.aspx?Account=u7");
        lx.Post("Button3:Click", new() { ["ZT"] = "缺客户七", ["LXSJ"] = "2024-01-01" });
        Assert.Contains("请选择一个客户", lx.Message);
        lx.Post("Button3:Click", new() { ["KH"] = kh1, ["ZT"] = "", ["LXSJ"] = "2024-01-01" });
        Assert.Contains("主题不能为空", lx.Message);
        lx.Post("Button3:Click", new() { ["ZT"] = "重复七", ["LXSJ"] = "2024-01-01" });
        Assert.Contains("保存成功", lx.Message);
        lx.Post("Button3:Click");
        Assert.Contains("该联系记录已存在", lx.Message);
        Assert.Equal("1", site.Scalar("select count(*) from Customer_LXJL where ZT='重复七'"));

        var gh = new Browser(site);
        gh.Get("/CRMManger/AddKHGH.aspx?Account=u7");
        gh.Post("Button3:Click", new() { ["KH"] = kh1 });
        Assert.Contains("关怀主题不能为空", gh.Message);

        var jn = new Browser(site);
        jn.Get("/CRMManger/AddJNR.aspx?Account=u7");
        jn.Post("Button3:Click", new() { ["ZT"] = "缺客户纪念七" });
        Assert.Contains("请选择一个客户", jn.Message);
        // Changing the month with no year chosen must ask for a year, and no anniversary row may
        // have been saved.
        jn.Post("ChangeMonth", new() { ["Month"] = "3" });
        Assert.Contains("请选择一个年份", jn.Message);
        Assert.Equal("0", site.Scalar("select count(*) from CustomerJNR where ZT='缺客户纪念七'"));
    }
}
