/*
 * Tests the login page and the main desktop by driving them through Browser against one Site that
 * the "site" collection shares. Because of that, rows a test writes with site.Sql stay in the
 * database for later tests. Each test logs in, posts the page's events and checks the returned
 * HTML, the message box or the database.
 */
using Xunit;

namespace WorkFlow.Tests;

// Login.aspx and Main.aspx: logging in, the desktop, messages, the notifier counters and lists, logging out.
[Collection("site")]
public class ShellTests(Site site)
{
    /// <summary>
    /// Returns a Browser that has already posted the login form for `account`, using
    /// Browser.LogIn's default password.
    /// </summary>
    Browser LogIn(string account = "admin")
    {
        var b = new Browser(site);
        b.LogIn(account);
        return b;
    }

    [Fact]
    public void Login_checks_the_account_and_admin_reaches_the_desktop()
    {
        var b = new Browser(site);
        // A blank account gets its own message. LogIn also fetches Login.aspx first, so the posts
        // below have a form and address to use.
        b.LogIn(" ");
        Assert.Contains("账号不能为空", b.Message);
        // Covers an unknown account, an empty password and a wrong password. Each one must leave
        // the browser on Login.aspx.
        foreach (var (account, password) in new[] { ("nobody", "111"), ("admin", ""), ("admin", "112") })
        {
            b.Post("LoginPage", new() { ["txtAccount"] = account, ["txtPSW"] = password });
            Assert.Contains("登录失败", b.Message);
            Assert.EndsWith("/Login.aspx", b.Location.AbsolutePath);
        }

        b.Post("LoginPage", new() { ["txtAccount"] = "admin", ["txtPSW"] = "111" });
        Assert.Equal("/Main.aspx", b.Location.AbsolutePath);
        foreach (var menu in new[] { "新建流程", "我的流程", "待办流程", "系统设置", "客户管理", "客户任务", "转移客户任务", "销售管理", "产品管理" })
            Assert.Contains(">" + menu + "<", b.Html);
    }

    [Fact]
    public void Main_without_an_account_goes_back_to_login()
    {
        // `anonymous` stops Browser from logging in by itself before a Get, so Main.aspx is
        // reached with no sign-in cookie.
        var b = new Browser(site, anonymous: true);
        b.Get("/Main.aspx");
        Assert.EndsWith("/Login.aspx", b.Location.AbsolutePath);
        // An Account parameter in the address alone is not a sign-in.
        b.Get("/Main.aspx?Account=YWRtaW4");
        Assert.EndsWith("/Login.aspx", b.Location.AbsolutePath);
    }

    [Fact]
    public void Pages_act_as_the_signed_in_user_whatever_account_the_address_names()
    {
        var b = new Browser(site);
        b.LogIn("admin");
        foreach (var page in new[] { "CRMManger/AddCustomer", "CRMManger/LXR", "CRMManger/LXJL", "CRMManger/AddLXJL", "CRMManger/KHGH", "CRMManger/JNR", "CRMManger/GHRWJH", "CRMManger/RW", "XSManagement/XSJHList", "XSManagement/XSJHAdd" })
        {
            // The cookie belongs to admin while the address names "nobody", and hidAccount must
            // still hold admin.
            b.Get($"/{page}.aspx?Account=nobody");
            Assert.Equal("admin", b.Fields["hidAccount"]);
        }
        b.Get("/XSManagement/XSJHList.aspx");
        Assert.Equal("admin", b.Fields["hidAccount"]);
    }

    [Fact]
    public void A_message_is_stored_and_an_empty_one_refused()
    {
        var b = LogIn();
        b.Post("Button1:Click", new() { ["txtInfo"] = "" });
        Assert.Contains("留言不能为空", b.Message);
        b.Post("Button1:Click", new() { ["txtInfo"] = "下午开会" });
        Assert.Contains("留言成功", b.Message);
        Assert.Equal("", b.Fields["txtInfo"]);
        // The count of 1 depends on this text being unique in LY, since the database is shared.
        Assert.Equal("1", site.Scalar("select count(*) from LY where Info='下午开会'"));
    }

    [Fact]
    public void Notifier_counters_and_lists_show_what_the_database_holds()
    {
        // TXRQ is set to today so the anniversary is counted among today's reminders.
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        site.Sql("insert into Customer(KHMC, FZR) values('通知客户', 'admin')");
        string kh = site.Scalar("select max(Id) from Customer");
        // These inserts produce the expected counters: one task row, two transferred rows for
        // admin, one anniversary and one unread note (States 0).
        site.Sql($"insert into Customer_KHRWJH_KH(KH, Rows, Statues) values('{kh}', 'R1', '未处理')");
        site.Sql($"insert into Customer_KHRWJH_KH_ZY(KH, Rows, Statues, ZYTo) values('{kh}', 'R1', '未处理', 'admin')");
        site.Sql($"insert into Customer_KHRWJH_KH_ZY(KH, Rows, Statues, ZYTo) values('{kh}', 'R2', '未处理', 'admin')");
        site.Sql($"insert into CustomerJNR(ZT, FZR, KH, TXRQ) values('公司周年', 'admin', '{kh}', '{today}')");
        site.Sql("insert into User_WorkFlow_UserGT(User_WorkFlow_Order_ID, UserId, CreateUserId, Notes, States) values('WF0001', 'admin', 'admin', '请补充附件', 0)");

        var b = LogIn();
        site.Sql("insert into UserInfo(LoginAccount, Name, state) values('shell2', '壳二', '是')");
        // A second user signs in on its own Browser before admin's counters are refreshed. Admin's
        // counts must still match only admin's rows.
        LogIn("shell2");
        b.Post("Task1:Update");
        Assert.Contains("待办流程:0", b.Html);
        Assert.Contains("沟通信息:1", b.Html);
        Assert.Contains("客户任务:1", b.Html);
        Assert.Contains("转移客户任务:2", b.Html);
        Assert.Contains("客户纪念日:1", b.Html);
        Assert.Contains("FlowPage/images/tishi.gif", b.Html);

        b.Post("LinkButton5:Click");
        Assert.Contains("公司周年", b.Html);
        b.Post("LinkButton2:Click");
        Assert.Contains("请补充附件", b.Html);
        // After LinkButton2 lists the note, the next refresh shows 沟通信息:0.
        b.Post("Task1:Update");
        Assert.Contains("沟通信息:0", b.Html);
    }

    [Fact]
    public void Logout_returns_to_login()
    {
        // Anonymous here so that the Get after logging out does not sign in again.
        var b = new Browser(site, anonymous: true);
        b.LogIn("admin");
        b.Post("btLogout:Click");
        Assert.EndsWith("/Login.aspx", b.Location.AbsolutePath);
        b.Get("/Main.aspx");
        Assert.EndsWith("/Login.aspx", b.Location.AbsolutePath);
    }

    [Fact]
    public void Pages_keep_working_after_downloads_that_end_the_response()
    {
        var b = new Browser(site);
        // No cookie yet, so this Get first logs in as admin, taken from the Account parameter.
        b.Get("/CRMManger/LXJL.aspx?Account=admin");
        for (int i = 0; i < 20; i++)
        {
            // Each of the 20 rounds compares the download byte for byte with the file in the
            // source tree. A fresh Browser then opens another page to check the server still
            // answers.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Site.Root, "001_WorkFlow/src/CRMManger/DRMBFile/Notes.xls")), b.Download("Button32:Click"));
            new Browser(site).Get("/CRMManger/AddJNR.aspx?Account=admin");
        }
    }
}
