/*
 * Tests for customer task plans, from creation through the tasks they hand to customer owners.
 * Each task is worked on the owner's task page and may be transferred once. `User` and `Customer`
 * seed accounts and customers, and `CreatePlan` builds a plan through the add window and returns
 * its plan number from the database. Grid contents are read as flat space-separated text by
 * `Region` and `Grid`. `Task` builds the JSON a task row's command sends, and progress is checked
 * on Main's counters, the task pages and both plan views.
 */
using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace WorkFlow.Tests;

// Customer task plans (GHRWJH, GHRWJHAdd, GHRWJHLook) and the owners' customer tasks (RW, Main's 客户任务 / 转移客户任务).
[Collection("site")]
public class CustomerTaskTests(Site site)
{
    /// <summary>
    /// Each account is created both as an employee and as an active user in the first department
    /// and position, so it can log in and appear in user lists.
    /// </summary>
    void User(string account, string name)
    {
        site.Sql($"insert into Employee(Number, XM, BM, ZW, XB) values('{account}', N'{name}', (select min(Id) from Department), (select min(Id) from Postion), N'男')");
        site.Sql($"insert into UserInfo(LoginAccount, Name, DepartmentId, Postion, state) values('{account}', N'{name}', (select min(Id) from Department), (select min(Id) from Postion), N'是')");
    }

    /// <summary>
    /// The Id is read back by name, so each test must use customer names that no other test uses.
    /// </summary>
    string Customer(string name, string owner)
    {
        site.Sql($"insert into Customer(KHMC, FZR) values(N'{name}', '{owner}')");
        return site.Scalar($"select Id from Customer where KHMC=N'{name}'");
    }

    Browser LogIn(string account)
    {
        var b = new Browser(site);
        b.LogIn(account);
        return b;
    }

    /// <summary>
    /// Opens the plan list with the `Account` query string only; the default account is admin.
    /// </summary>
    Browser Plans(string account = "admin")
    {
        var b = new Browser(site);
        b.Get("/CRMManger/GHRWJH.aspx?Account=" + account);
        return b;
    }

    // 新建任务计划 opens GHRWJHAdd in Window5: pick the customers, save, and the closing window reloads the list.
    string CreatePlan(Browser list, string subject, params string[] customerIds)
    {
        list.Post("Button4:Click");
        var add = new Browser(site);
        add.Get(Browser.Frame(list.Html, "Window5"));
        add.Post("Button3:Click");
        add.Post("Button2:Click", select: ("CheckboxSelectionModel2", customerIds));
        add.Post("Save", new() { ["ZT"] = subject, ["NR"] = "<p>逐一回访</p>" }, args: [Browser.Records(add.Html, "GridPanel2")]);
        Assert.Contains("保存成功", add.Message);
        list.Post("Window5Close", new() { ["Window5"] = "0" });
        return site.Scalar($"select Rows from Customer_KHRWJH where ZT=N'{subject}'");
    }

    [Fact]
    public void A_plan_gives_the_owners_tasks_that_they_work_and_transfer_and_the_plan_view_shows_it_all()
    {
        User("t8_zhang", "张任务");
        User("t8_li", "李任务");
        string jia = Customer("任务甲公司", "t8_zhang"), yi = Customer("任务乙公司", "t8_zhang");

        var admin = Plans();
        string plan = CreatePlan(admin, "季度回访", jia, yi);
        // Plan numbers have the form "JH-" followed by digits that start with "000".
        Assert.Matches("^JH-000\\d+$", plan);
        Assert.Contains(plan + " 季度回访", Grid(admin.Html, "GridPanel1"));
        // Saving a plan creates one task row per customer, each with `Statues` "未处理".
        Assert.Equal("2", site.Scalar($"select count(*) from Customer_KHRWJH_KH where Rows='{plan}' and Statues=N'未处理'"));

        var zhang = LogIn("t8_zhang");
        zhang.Post("Task1:Update");
        Assert.Contains("客户任务:2", zhang.Html);
        // `LinkButton3` opens the owner's task page in `Window7`. The test fetches that frame in
        // the same `Browser`, so the following posts go to the task page.
        zhang.Post("LinkButton3:Click");
        zhang.Get(Browser.Frame(zhang.Html, "Window7"));
        Assert.Contains("未处理：2", zhang.Html);
        Assert.Contains("images/color6.png", zhang.Html);
        zhang.Post("GridPanel1:Command", extraParams: Task(zhang.Html, "GridPanel1", "任务甲公司"));
        Assert.Contains("任务：[" + plan + "]任务甲公司", zhang.Html);
        // `Statues` 0 keeps the task in progress with the progress note `JD`, and the count at the
        // top moves to one in progress.
        zhang.Post("Button1:Click", new() { ["JD"] = "已电话联系，下周拜访", ["Statues"] = "0" });
        Assert.Contains("保存成功", zhang.Message);
        Assert.Contains("跟进中：1", zhang.Html);

        zhang.Post("GridPanel1:Command", extraParams: Task(zhang.Html, "GridPanel1", "任务乙公司"));
        // Choosing `Statues` 1 fills `ComboBox1` with users to transfer to. After the transfer,
        // the task leaves the original owner's grid and counts as transferred.
        zhang.Post("JZZTMethod", new() { ["Statues"] = "1" });
        Assert.Contains("李任务", Regex.Match(zhang.Html, "name=\"ComboBox1\".*?</select>", RegexOptions.Singleline).Value);
        zhang.Post("Button1:Click", new() { ["JD"] = "转给李任务", ["Statues"] = "1", ["ComboBox1"] = "t8_li" });
        Assert.Contains("保存成功", zhang.Message);
        Assert.Contains("已转移：1", zhang.Html);
        Assert.DoesNotContain("任务乙公司", Grid(zhang.Html, "GridPanel1"));

        var li = LogIn("t8_li");
        li.Post("Task1:Update");
        Assert.Contains("转移客户任务:1", li.Html);
        li.Post("LinkButton4:Click");
        li.Get(Browser.Frame(li.Html, "Window8"));
        Assert.Contains("任务乙公司", Grid(li.Html, "GridPanel2"));
        li.Post("GridPanel2:Command", extraParams: Task(li.Html, "GridPanel2", "任务乙公司"));
        Assert.Equal("转给李任务", li.Fields["JD"]);
        // For a task already transferred once, the transfer choice (`Radio7`) is hidden. Posting
        // `Statues` 1 anyway is refused, while `Statues` 2 completes the task.
        Assert.Matches("id=\"Radio7\"[^>]*display:none", li.Html);
        li.Post("Button1:Click", new() { ["JD"] = "想再转出去", ["Statues"] = "1" });
        Assert.Contains("已经被转移过一次", li.Message);
        li.Post("Button1:Click", new() { ["JD"] = "已签约", ["Statues"] = "2" });
        Assert.Contains("保存成功", li.Message);
        li.Post("KSCXMethod", new() { ["KSCX"] = "3" });
        Assert.Contains("任务乙公司", Grid(li.Html, "GridPanel2"));
        // A fresh log-in checks that the transfer counter on Main drops to 0 once the transferred
        // task is done.
        var main = LogIn("t8_li");
        main.Post("Task1:Update");
        Assert.Contains("转移客户任务:0", main.Html);

        admin.Post("GridPanel1:Command", extraParams: $"{{\"command\":\"Look\",\"Rows\":\"{plan}\"}}");
        var view = new Browser(site);
        view.Get("/CRMManger/GHRWJHLook.aspx?Rows=" + plan);
        Assert.Equal("季度回访", view.Fields["ZT"]);
        // The plan list (after its Look command) and `GHRWJHLook` must show the same rows. `GJD`
        // lists each task's status and note, and `GridPanel4` lists the transfer with both owners.
        foreach (var page in new[] { admin.Html, view.Html })
        {
            Assert.Contains("任务甲公司 张任务 跟进中 已电话联系，下周拜访", Grid(page, "GJD"));
            Assert.Contains("任务乙公司 张任务 转移 转给李任务", Grid(page, "GJD"));
            Assert.Contains("任务乙公司 张任务 李任务 完成 已签约", Grid(page, "GridPanel4"));
        }
    }

    [Fact]
    public void A_plan_needs_a_subject_and_customers()
    {
        var add = new Browser(site);
        add.Get("/CRMManger/GHRWJHAdd.aspx?Account=admin");
        Assert.Equal("admin", add.Fields["FZR"]);
        add.Post("Button3:Click");
        add.Post("Button2:Click");
        Assert.Contains("请先选择要获取的客户", add.Message);
        // A subject of a single space counts as empty. Both refusals are posted with an empty
        // customer list "[]", and no plan row may be written.
        add.Post("Save", new() { ["ZT"] = " " }, args: ["[]"]);
        Assert.Contains("主题不能为空", add.Message);
        add.Post("Save", new() { ["ZT"] = "没有客户的计划" }, args: ["[]"]);
        Assert.Contains("未选择客户", add.Message);
        Assert.Equal("0", site.Scalar("select count(*) from Customer_KHRWJH where ZT=N'没有客户的计划'"));
    }

    /// <summary>
    /// A plan can be edited while all its tasks are untouched: keeping the two customers, adding a
    /// third and changing the owner gives three task rows. Once one task is in progress, editing
    /// and deleting are both refused.
    /// </summary>
    [Fact]
    public void A_plan_is_edited_or_deleted_only_while_every_task_is_untouched()
    {
        User("t8e_wang", "王编辑");
        string a = Customer("编辑甲公司", "t8e_wang"), b = Customer("编辑乙公司", "t8e_wang"), c = Customer("编辑丙公司", "t8e_wang");
        var admin = Plans();
        string plan = CreatePlan(admin, "编辑前的计划", a, b);

        admin.Post("GridPanel1:Command", extraParams: $"{{\"command\":\"Edit\",\"Rows\":\"{plan}\"}}");
        var edit = new Browser(site);
        edit.Get(Browser.Frame(admin.Html, "Window5"));
        Assert.Equal("编辑前的计划", edit.Fields["ZT"]);
        Assert.Contains("编辑甲公司", Grid(edit.Html, "GridPanel2"));
        // Reopening the picker with the current selection keeps both existing customers checked,
        // which the next line confirms.
        edit.Post("Button3:Click", select: ("CheckboxSelectionModel2", Browser.Selected(edit.Html, "CheckboxSelectionModel2")));
        Assert.Equivalent(new[] { a, b }, Browser.Selected(edit.Html, "CheckboxSelectionModel2"));
        edit.Post("Button2:Click", select: ("CheckboxSelectionModel2", [.. Browser.Selected(edit.Html, "CheckboxSelectionModel2"), c]));
        edit.Post("Save", new() { ["ZT"] = "编辑后的计划", ["FZR"] = "t8e_wang" }, args: [Browser.Records(edit.Html, "GridPanel2")]);
        Assert.Contains("保存成功", edit.Message);
        Assert.Equal("t8e_wang", site.Scalar($"select FZR from Customer_KHRWJH where Rows='{plan}' and ZT=N'编辑后的计划'"));
        Assert.Equal("3", site.Scalar($"select count(*) from Customer_KHRWJH_KH where Rows='{plan}'"));

        site.Sql($"update Customer_KHRWJH_KH set Statues=N'跟进中' where Rows='{plan}' and KH='{a}'");
        admin.Post("GridPanel1:Command", extraParams: $"{{\"command\":\"Edit\",\"Rows\":\"{plan}\"}}");
        Assert.Contains("不能修改", admin.Message);
        admin.Post("btDelete:Click");
        Assert.Contains("请先选择要删除的数据", admin.Message);
        admin.Post("btDelete:Click", select: ("CheckboxSelectionModel2", [plan]));
        Assert.Contains("不能删除", admin.Message);
        Assert.Equal("1", site.Scalar($"select count(*) from Customer_KHRWJH where Rows='{plan}'"));

        string untouched = CreatePlan(admin, "要删除的计划", b);
        // Deleting a plan whose tasks are untouched also removes its task rows.
        admin.Post("btDelete:Click", select: ("CheckboxSelectionModel2", [untouched]));
        Assert.Contains("删除成功", admin.Message);
        Assert.DoesNotContain(untouched, Grid(admin.Html, "GridPanel1"));
        Assert.Equal("0", site.Scalar($"select count(*) from Customer_KHRWJH_KH where Rows='{untouched}'"));
    }

    /// <summary>
    /// Sharing asks for a plan, then lists users other than admin, then asks for at least one user.
    /// After saving, the plan's row ends with "是", and the colleague sees it on tab 1 until the
    /// share is cancelled.
    /// </summary>
    [Fact]
    public void A_shared_plan_is_listed_and_viewed_by_the_colleague_until_sharing_is_cancelled()
    {
        User("t8s_zhao", "赵共享");
        string kh = Customer("共享客户", "t8s_zhao");
        var admin = Plans();
        string plan = CreatePlan(admin, "共享的计划", kh);

        admin.Post("Button34:Click");
        Assert.Contains("请选择共享的客户任务计划", admin.Message);
        admin.Post("Button34:Click", select: ("CheckboxSelectionModel2", [plan]));
        Assert.Contains("赵共享", Grid(admin.Html, "GridPanel2"));
        Assert.DoesNotContain("\"admin\"", Browser.Records(admin.Html, "GridPanel2"));
        admin.Post("Button36:Click", select: ("CheckboxSelectionModel2", [plan]));
        Assert.Contains("请选择共享人员", admin.Message);
        // The plan and user checkboxes are posted as plain form fields here, one value each.
        admin.Post("Button36:Click", new() { ["CheckboxSelectionModel2"] = plan, ["CheckboxSelectionModel1"] = "t8s_zhao" });
        Assert.Contains("保存成功", admin.Message);
        Assert.Matches(plan + " 共享的计划 管理员 管理员 \\S+ \\S+ 是", Grid(admin.Html, "GridPanel1"));

        var zhao = Plans("t8s_zhao");
        zhao.Post("TabPanel1:TabChange", new() { ["TabPanel1"] = "1" });
        Assert.Contains("共享的计划", Grid(zhao.Html, "GridPanel3"));
        zhao.Post("GridPanel3:Command", extraParams: $"{{\"Rows\":\"{plan}\"}}");
        Assert.Contains("共享客户 赵共享 未处理", Grid(zhao.Html, "GJD"));

        admin.Post("Button35:Click", new() { ["CheckboxSelectionModel2"] = plan });
        Assert.Contains("取消共享成功", admin.Message);
        // `Button32` re-runs the colleague's search, so the grid drops the plan whose share was
        // cancelled.
        zhao.Post("Button32:Click");
        Assert.DoesNotContain("共享的计划", Grid(zhao.Html, "GridPanel3"));
    }

    /// <summary>
    /// Each `ComboBox2` choice swaps in its own search input, and the previous one is posted empty
    /// so only one condition applies. The owner's task page counts tasks by status, and quick
    /// filter 3 shows only completed tasks, to which the subject search is added.
    /// </summary>
    [Fact]
    public void Plans_are_found_by_subject_number_owner_and_date_and_tasks_by_status_and_subject()
    {
        User("t8q_sun", "孙查询");
        string kh = Customer("查询客户", "t8q_sun");
        var admin = Plans();
        string plan = CreatePlan(admin, "查询用的计划", kh);
        string other = CreatePlan(admin, "另一个计划", kh);
        string today = DateTime.Now.ToString("yyyy-MM-dd"), tomorrow = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");

        admin.Post("Button32:Click", new() { ["ZT"] = "查询用" });
        Assert.Contains(plan, Grid(admin.Html, "GridPanel1"));
        Assert.DoesNotContain(other, Grid(admin.Html, "GridPanel1"));
        admin.Post("ComboBox2:Select", new() { ["ComboBox2"] = "编号", ["ZT"] = "" });
        Assert.Contains("name=\"BH\"", admin.Html);
        admin.Post("Button32:Click", new() { ["BH"] = other });
        Assert.Equal(other, Regex.Match(Grid(admin.Html, "GridPanel1"), "JH-\\d+").Value);
        site.Sql($"update Customer_KHRWJH set FZR='t8q_sun' where Rows='{other}'");
        admin.Post("ComboBox2:Select", new() { ["ComboBox2"] = "负责人", ["BH"] = "" });
        admin.Post("Button32:Click", new() { ["FZR"] = "t8q_sun" });
        // After the owner is changed in the database, the row shows the plan number, subject and
        // the new owner's name.
        Assert.Equal(other + " 另一个计划 孙查询", Regex.Match(Grid(admin.Html, "GridPanel1"), "JH-\\d+ \\S+ \\S+").Value);
        admin.Post("ComboBox2:Select", new() { ["ComboBox2"] = "创建时间", ["FZR"] = "" });
        // The creation-date range today to tomorrow holds a plan created today, and a range in
        // 2000 holds none.
        admin.Post("Button32:Click", new() { ["CJSJInfoStart"] = today, ["CJSJInfoEnd"] = tomorrow });
        Assert.Contains(plan, Grid(admin.Html, "GridPanel1"));
        admin.Post("Button32:Click", new() { ["CJSJInfoStart"] = "2000-01-01", ["CJSJInfoEnd"] = "2000-12-31" });
        Assert.DoesNotContain(plan, Grid(admin.Html, "GridPanel1"));

        site.Sql($"update Customer_KHRWJH_KH set Statues=N'完成' where Rows='{other}'");
        var sun = new Browser(site);
        sun.Get("/CRMManger/RW.aspx?Account=t8q_sun");
        Assert.Contains("未处理：1", sun.Html);
        Assert.Contains("已完成：1", sun.Html);
        Assert.Contains(plan, Grid(sun.Html, "GridPanel1"));
        Assert.DoesNotContain(other, Grid(sun.Html, "GridPanel1"));
        sun.Post("KSCXMethod", new() { ["KSCX"] = "3" });
        Assert.Contains(other, Grid(sun.Html, "GridPanel1"));
        Assert.DoesNotContain(plan, Grid(sun.Html, "GridPanel1"));
        sun.Post("Button32:Click", new() { ["ZT"] = "查询用" });
        Assert.DoesNotContain(other, Grid(sun.Html, "GridPanel1"));
        sun.Post("KSCXMethod", new() { ["KSCX"] = "0" });
        Assert.Contains(plan, Grid(sun.Html, "GridPanel1"));

        // The subject is given HTML tags. After `Browser.Text`, the task's subject link must
        // contain the tags as literal characters.
        site.Sql($"update Customer_KHRWJH set ZT=N'<b>粗体</b>' where Rows='{plan}'");
        sun.Post("KSCXMethod", new() { ["KSCX"] = "0", ["ZT"] = "" });
        sun.Post("GridPanel1:Command", extraParams: Task(sun.Html, "GridPanel1", "查询客户"));
        Assert.Contains("<b>粗体</b>", Browser.Text(Regex.Match(sun.Html, "id=\"hlZT\".*?</a>", RegexOptions.Singleline).Value));
    }


    /// <summary>
    /// Cuts the HTML from the grid's id attribute to the first closing table tag after it.
    /// </summary>
    static string Region(string html, string grid)
    {
        int i = html.IndexOf("id=\"" + grid + "\"");
        return html.Substring(i, html.IndexOf("</table>", i) - i);
    }

    /// <summary>
    /// Tags become spaces, `Browser.Text` is applied and whitespace runs collapse to one space. The
    /// cells of a row then read like "任务甲公司 张任务 跟进中 …" in the assertions.
    /// </summary>
    static string Grid(string html, string grid) => Regex.Replace(Browser.Text(Regex.Replace(Region(html, grid), "<[^>]+>", " ")), "\\s+", " ");

    // The ExtraParams of a task row's 处理 command.
    static string Task(string html, string grid, string customer)
    {
        // `Single` makes the lookup fail if the grid's records hold zero or several rows for this
        // customer name.
        var rows = JsonSerializer.Deserialize<List<Dictionary<string, string>>>(Browser.Records(html, grid));
        var r = rows.Single(x => x["KH"] == customer);
        // Only these five fields of the row are sent, as a JSON object.
        return JsonSerializer.Serialize(new[] { "KHId", "Rows", "KH", "ZT", "NR" }.ToDictionary(k => k, k => r[k]));
    }
}
