/*
 * These tests drive the admin system-settings pages through a simulated Browser against the shared
 * Site. Each test posts the events the pages' controls raise, then checks the returned message or
 * HTML and the database rows read through site.Sql and site.Scalar. Helpers log in, follow the
 * settings window's iframe to a page, find grid rows by their data-id, build a grid command
 * payload, and seed departments, positions and employees directly in SQL. The [Collection("site")]
 * attribute puts these tests in one xUnit collection, so they run one at a time against the same
 * site and database. Rows one test leaves behind stay visible to later tests. Admin's own
 * department and position ids are read from the database rather than written into the tests.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace WorkFlow.Tests;

// System settings reached from Main's 系统设置 window: departments, positions, employees, user accounts.
[Collection("site")]
public class SystemTests(Site site)
{
    /// <summary>
    /// Each call makes a new Browser with its own cookies and page state, so two calls act as two
    /// separate users of the site.
    /// </summary>
    Browser LogIn(string account)
    {
        var b = new Browser(site);
        b.LogIn(account);
        return b;
    }

    // Logs in as admin, opens the page of Main's 系统设置 window and follows its link to `page`.
    Browser Open(string page)
    {
        var b = LogIn("admin");
        // The regex takes the src of the first iframe after the element with id Window5 in Main's
        // HTML. Singleline lets .*? cross newlines, and the lazy match stops at the nearest src.
        // When nothing matches, Groups[1].Value is empty and the Get goes to that empty path.
        b.Get(Regex.Match(b.Html, "id=\"Window5\".*?src=\"([^\"]+)\"", RegexOptions.Singleline).Groups[1].Value);
        // The link must be present before the page is fetched, so a page that is only reachable by
        // typing its URL fails here.
        Assert.Contains("href=\"" + page + "\"", b.Html);
        // The relative link is resolved against the settings page, so "Department.aspx" read on
        // /SystemPage/SystemOperation.aspx becomes /SystemPage/Department.aspx, as the first test
        // checks.
        b.Get(new Uri(b.Location, page).ToString());
        return b;
    }

    // The record id of the grid row showing `text`.
    static string RowId(Browser b, string text)
    {
        // The regex matches a row whose class starts with x-rec, captures its data-id, and
        // requires `text` somewhere in the data-r attribute. Regex.Escape keeps characters such as
        // '(' literal. The first matching row wins, so a text contained in several rows picks the
        // earliest one.
        var m = Regex.Match(b.Html, "class=\"x-rec[^\"]*\" data-id=\"([^\"]*)\" data-r=\"[^\"]*" + Regex.Escape(text));
        Assert.True(m.Success, "no row " + text);
        return m.Groups[1].Value;
    }

    /// <summary>
    /// The doubled braces emit literal braces. For example, Command("5", "测试部", "Edit") gives
    /// {"Id":"5","Name":"测试部","command":"Edit"}. Values go in unescaped, so they must not contain
    /// quotes or backslashes.
    /// </summary>
    static string Command(string id, string name, string command) => $"{{\"Id\":\"{id}\",\"Name\":\"{name}\",\"command\":\"{command}\"}}";

    string AddRow(string table, string name)
    {
        // The Id is read back by name, so the name should occur only once in the table.
        site.Sql($"insert into {table}(Name) values(N'{name}')");
        return site.Scalar($"select Id from {table} where Name=N'{name}'");
    }

    /// <summary>
    /// Number is also written as GH, so the employee grid's data-id equals it. FJ is inserted
    /// empty. bm and zw are ids and are placed unquoted.
    /// </summary>
    void AddEmployee(string number, string name, string bm, string zw, string state = "在职") =>
        site.Sql($"insert into Employee(Number, XM, GH, BM, ZW, LDSFZZ, FJ) values('{number}', N'{name}', '{number}', {bm}, {zw}, N'{state}', '')");

    /// <summary>
    /// Both properties query the database on every access.
    /// </summary>
    string AdminDepartment => site.Scalar("select BM from Employee where Number='admin'");
    string AdminPostion => site.Scalar("select ZW from Employee where Number='admin'");

    [Fact]
    public void The_system_settings_window_links_the_pages_no_other_page_links()
    {
        var b = Open("Department.aspx");
        Assert.Equal("/SystemPage/Department.aspx", b.Location.AbsolutePath);
        // The settings window's own page is loaded directly, and each of the seven links must
        // appear in it.
        b.Get("/SystemPage/SystemOperation.aspx?Account=admin");
        foreach (var link in new[] { "Department.aspx", "Postion.aspx", "Employee.aspx", "UserManger.aspx", "../FlowPage/WorkFlowList.aspx", "../CRMManger/SysManger/FL.aspx", "../CPManager/CPDW.aspx" })
            Assert.Contains("href=\"" + link + "\"", b.Html);
    }

    [Fact]
    public void Departments_are_added_renamed_and_deleted()
    {
        var b = Open("Department.aspx");
        // After a successful save the name box is cleared and the grid is redrawn, which is why
        // RowId can find the new row straight away.
        b.Post("Save", new() { ["txtDepartment"] = "测试部" });
        Assert.Contains("保存成功", b.Message);
        Assert.Equal("", b.Fields["txtDepartment"]);
        string id = RowId(b, "测试部");

        // The Edit command loads the row's name into the box. The following Save then renames that
        // row instead of inserting one, as the unchanged id in the next check shows.
        b.Post("GridPanel1:Command", extraParams: Command(id, "测试部", "Edit"));
        Assert.Equal("测试部", b.Fields["txtDepartment"]);
        b.Post("Save", new() { ["txtDepartment"] = "测试二部" });
        Assert.Contains("保存成功", b.Message);
        Assert.Equal(id, RowId(b, "测试二部"));
        Assert.Equal("测试二部", site.Scalar($"select Name from Department where Id={id}"));

        // A department is deleted without confirmation, unlike a position below.
        b.Post("GridPanel1:Command", extraParams: Command(id, "测试二部", "Delete"));
        Assert.Contains("删除成功", b.Message);
        Assert.DoesNotContain("测试二部", b.Html);
        Assert.Equal("0", site.Scalar($"select count(*) from Department where Id={id}"));
    }

    [Fact]
    public void Positions_are_added_renamed_and_deleted_after_confirmation()
    {
        var b = Open("Postion.aspx");
        b.Post("Save", new() { ["txtPostion"] = "测试职务" });
        Assert.Contains("保存成功", b.Message);
        string id = RowId(b, "测试职务");

        b.Post("GridPanel1:Command", extraParams: Command(id, "测试职务", "Edit"));
        b.Post("Save", new() { ["txtPostion"] = "高级测试职务" });
        Assert.Equal(id, RowId(b, "高级测试职务"));

        b.Post("GridPanel1:Command", extraParams: Command(id, "高级测试职务", "Delete"));
        // A position delete only asks for confirmation. The row still exists until the page's
        // DoYes direct method is posted.
        Assert.Contains("您确定要删除吗", b.Message);
        Assert.Contains("DirectMethod.DoYes()", b.Html);
        Assert.Equal("1", site.Scalar($"select count(*) from Postion where Id={id}"));
        b.Post("DoYes");
        Assert.Contains("删除成功", b.Message);
        Assert.Equal("0", site.Scalar($"select count(*) from Postion where Id={id}"));
    }

    [Fact]
    public void Two_users_editing_or_deleting_positions_and_departments_each_keep_their_own_row()
    {
        string p1 = AddRow("Postion", "甲同时职务"), p2 = AddRow("Postion", "乙同时职务");
        var a = Open("Postion.aspx");
        var b = Open("Postion.aspx");
        // Browser a's Edit must not affect browser b. b's Save inserts 丙同时职务 as a new row and
        // leaves p1's name alone.
        a.Post("GridPanel1:Command", extraParams: Command(p1, "甲同时职务", "Edit"));
        b.Post("Save", new() { ["txtPostion"] = "丙同时职务" });
        Assert.Equal("甲同时职务", site.Scalar($"select Name from Postion where Id={p1}"));
        Assert.Equal("1", site.Scalar("select count(*) from Postion where Name=N'丙同时职务'"));
        // Both browsers ask to delete, but only a confirms. Only p1 disappears, so each pending
        // delete belongs to its own session.
        a.Post("GridPanel1:Command", extraParams: Command(p1, "甲同时职务", "Delete"));
        b.Post("GridPanel1:Command", extraParams: Command(p2, "乙同时职务", "Delete"));
        a.Post("DoYes");
        Assert.Equal("0", site.Scalar($"select count(*) from Postion where Id={p1}"));
        Assert.Equal("1", site.Scalar($"select count(*) from Postion where Id={p2}"));

        string d = AddRow("Department", "甲同时部");
        var c = Open("Department.aspx");
        var e = Open("Department.aspx");
        c.Post("GridPanel1:Command", extraParams: Command(d, "甲同时部", "Edit"));
        e.Post("Save", new() { ["txtDepartment"] = "乙同时部" });
        Assert.Equal("甲同时部", site.Scalar($"select Name from Department where Id={d}"));
        Assert.Equal("1", site.Scalar("select count(*) from Department where Name=N'乙同时部'"));
    }

    [Fact]
    public void Department_and_position_names_are_checked_and_deletes_refused_while_employees_use_them()
    {
        var d = Open("Department.aspx");
        // A single space is refused like an empty name.
        d.Post("Save", new() { ["txtDepartment"] = " " });
        Assert.Contains("名称不能为空", d.Message);
        // 管理部 is the existing department name this test relies on. The admin employee's department
        // is in use, so its delete is refused and the row stays.
        d.Post("Save", new() { ["txtDepartment"] = "管理部" });
        Assert.Contains("该部门名称已存在", d.Message);
        d.Post("GridPanel1:Command", extraParams: Command(AdminDepartment, "管理部", "Delete"));
        Assert.Contains("该部门已在员工列表中,所以不能删除", d.Message);
        Assert.Equal("1", site.Scalar("select count(*) from Department where Name=N'管理部'"));

        var p = Open("Postion.aspx");
        p.Post("Save", new() { ["txtPostion"] = "" });
        Assert.Contains("名称不能为空", p.Message);
        p.Post("Save", new() { ["txtPostion"] = "系统管理员" });
        Assert.Contains("该职务名称已存在", p.Message);
        p.Post("GridPanel1:Command", extraParams: Command(AdminPostion, "系统管理员", "Delete"));
        Assert.Contains("该职务已在员工列表中,所以不能删除", p.Message);
    }

    [Fact]
    public void An_employee_is_added_with_every_field_loaded_by_selecting_the_row_and_updated()
    {
        // Keys are form field names, and BM and ZW carry ids. The codes "0" and "1" are stored as
        // words: SYQHTQD and LDHTQD "0" become 已签, and LDSFZZ "1" becomes 在职, as the next query
        // shows.
        var fields = new Dictionary<string, string>
        {
            ["XM"] = "张三", ["GH"] = "E301", ["BM"] = AdminDepartment, ["ZW"] = AdminPostion, ["SFZH"] = "110101199001011234",
            ["CSRQ"] = "1990-01-01", ["NL"] = "35", ["XB"] = "男", ["JG"] = "北京", ["MZ"] = "汉", ["LXDH"] = "13800000000",
            ["XL"] = "本科", ["BYYX"] = "北京大学", ["JJLXR"] = "李四", ["JJLXDH"] = "13900000000", ["BZ"] = "备注一",
            ["SYQHTBH"] = "SY-1", ["SYQHTQD"] = "0", ["SYQQSRQ"] = "2024-01-01", ["SYQJSRQ"] = "2024-03-31",
            ["LDHTBH"] = "LD-1", ["LDHTQD"] = "0", ["LDRZRQ"] = "2024-01-01", ["LDHTYXQ"] = "2027-01-01", ["LDSFZZ"] = "1",
            ["LDLZRQ"] = "", ["SBQJRQ"] = "2024-02-01", ["SBBZ"] = "五险一金",
        };
        var b = Open("Employee.aspx");
        b.Post("Button3:Click", fields);
        Assert.Contains("保存成功", b.Message);
        // The employee grid's data-id is the employee Number, which here equals the posted GH.
        Assert.Equal("E301", RowId(b, "张三"));
        // The value posted as JJLXR is read back from column JJLXD.
        Assert.Equal("李四|已签|已签|在职", site.Scalar("select JJLXD + '|' + SYQHTQD + '|' + LDHTQD + '|' + LDSFZZ from Employee where Number='E301'"));

        var s = Open("Employee.aspx");
        // A fresh browser selects the row, so every field it holds comes from the database and not
        // from the earlier form. The selection is sent both as extraParams and as the row model's
        // selected ids.
        s.Post("RowSelectionModel1:RowSelect", extraParams: "{\"Number\":\"E301\"}", select: ("RowSelectionModel1", new[] { "E301" }));
        // Each field must load back exactly as it was posted, so the stored words map back to
        // their codes ("已签" back to "0").
        foreach (var f in fields) Assert.True(f.Value == s.Fields[f.Key], f.Key + ": " + s.Fields[f.Key]);
        // hidUpdateId holds the selected Number, and it turns the next Button3 click into an
        // update.
        Assert.Equal("E301", s.Fields["hidUpdateId"]);

        // Only three fields are posted; the rest keep the values loaded by the row select. LDHTQD
        // "1" is stored as 未签.
        s.Post("Button3:Click", new() { ["LXDH"] = "13700000000", ["XL"] = "硕士", ["LDHTQD"] = "1" });
        Assert.Contains("保存成功", s.Message);
        // The update id is cleared after saving, so a further save would insert a new employee.
        Assert.Equal("", s.Fields["hidUpdateId"]);
        Assert.Equal("13700000000|硕士|未签|张三", site.Scalar("select LXDH + '|' + XL + '|' + LDHTQD + '|' + XM from Employee where Number='E301'"));
        Assert.Equal("1", site.Scalar("select count(*) from Employee where Number='E301'"));
    }

    [Fact]
    public void Employee_form_refuses_missing_fields_and_an_identical_employee()
    {
        var b = Open("Employee.aspx");
        // The name is checked first. The second post, with a name but no BM, gets the department
        // message. SFZH and LXDH are given so they do not stop the save.
        var form = new Dictionary<string, string> { ["XM"] = "", ["GH"] = "E302", ["SFZH"] = "1", ["LXDH"] = "1" };
        b.Post("Button3:Click", form);
        Assert.Contains("姓名不能为空", b.Message);
        form["XM"] = "重复者";
        b.Post("Button3:Click", form);
        Assert.Contains("请选择一个部门", b.Message);
        form["BM"] = AdminDepartment;
        form["ZW"] = AdminPostion;
        b.Post("Button3:Click", form);
        Assert.Contains("保存成功", b.Message);
        // Posting the identical form again is refused, and only one E302 row exists.
        b.Post("Button3:Click", form);
        Assert.Contains("该员工信息已存在", b.Message);
        Assert.Equal("1", site.Scalar("select count(*) from Employee where Number='E302'"));
    }

    [Fact]
    public void Employees_are_listed_by_state_name_department_and_position()
    {
        // 甲 uses the new department and position, 乙 the new department but has left, and 丙 uses
        // admin's department with the new position.
        string bm = AddRow("Department", "筛选部"), zw = AddRow("Postion", "筛选职务");
        AddEmployee("S3F1", "甲筛选", bm, zw);
        AddEmployee("S3F2", "乙筛选", bm, AdminPostion, "离职");
        AddEmployee("S3F3", "丙筛选", AdminDepartment, zw);

        var b = Open("Employee.aspx");
        // The list starts filtered to 在职, so 乙, who has left, is hidden.
        Assert.Contains("甲筛选", b.Html);
        Assert.DoesNotContain("乙筛选", b.Html);
        b.Post("SFZZSearch", new() { ["cbSFZZSearch"] = "离职" });
        Assert.Contains("乙筛选", b.Html);
        Assert.DoesNotContain("甲筛选", b.Html);
        // Search fields keep their posted values between posts, so each post sets or clears only
        // what changes and the filters combine. Here the state goes back to 在职 and the name
        // becomes 甲筛.
        b.Post("XMSearch", new() { ["cbSFZZSearch"] = "在职", ["txtXMSearch"] = "甲筛" });
        Assert.Contains("甲筛选", b.Html);
        Assert.DoesNotContain("丙筛选", b.Html);
        b.Post("BMSearch", new() { ["txtXMSearch"] = "", ["cbBMSearch"] = bm });
        Assert.Contains("甲筛选", b.Html);
        Assert.DoesNotContain("丙筛选", b.Html);
        // Only the grid table is checked, because 管理员 can appear elsewhere on the page. Admin is
        // not in 筛选部, so it must be absent from the grid.
        Assert.DoesNotContain("管理员", Regex.Match(b.Html, "<table class=\"x-grid-t\">.*?</table>", RegexOptions.Singleline).Value);
        // With the department cleared and the position set, 甲 and 丙 match. 乙 stays out because the
        // state filter is still 在职.
        b.Post("ZWSearch", new() { ["cbBMSearch"] = "", ["cbZWSearch"] = zw });
        Assert.Contains("甲筛选", b.Html);
        Assert.Contains("丙筛选", b.Html);
        Assert.DoesNotContain("乙筛选", b.Html);
    }

    [Fact]
    public void Photo_and_attachment_are_uploaded_stored_with_their_employee_only_and_deleted()
    {
        // The photo is a few fixed bytes that must come back byte for byte. The attachment is
        // UTF-8 text.
        byte[] jpg = { 0xFF, 0xD8, 0xFF, 0xE0, 0x00, 0x10, 0xFF, 0xD9 }, txt = Encoding.UTF8.GetBytes("合同内容");
        var b = Open("Employee.aspx");
        // The same bytes are refused under a .png name, so the check goes by the file name.
        b.Post("SC", upload: ("fupPhoto", "photo.png", jpg));
        Assert.Contains("只能上传jpg格式的照片", b.Message);
        b.Post("SC", upload: ("fupPhoto", "photo.jpg", jpg));
        // hifPhoto holds an app-relative path starting with ~. Substring(1) drops the ~ to give
        // the site path used by the img tag and the download.
        string photo = b.Fields["hifPhoto"];
        Assert.StartsWith("~/EmployeePhoto/photo", photo);
        Assert.Contains("src=\"" + photo.Substring(1) + "\"", b.Html);
        Assert.Equal(jpg, b.GetBytes(photo.Substring(1)));

        b.Post("Button1:Click", upload: ("FileUploadField2", "tool.exe", txt));
        // An .exe attachment is refused and leaves FJINFO empty.
        Assert.Contains("上传附件中不允许包含exe", b.Html);
        Assert.Equal("", b.Fields["FJINFO"]);
        b.Post("Button1:Click", upload: ("FileUploadField2", "contract.txt", txt));
        Assert.Contains("上传成功", b.Message);
        string fj = b.Fields["FJINFO"];
        Assert.StartsWith("contract(时间", fj);
        // The stored name contains non-ASCII characters and parentheses, so it is escaped for the
        // URL.
        Assert.Equal(txt, b.GetBytes("/UpLoadFile/" + Uri.EscapeDataString(fj)));

        b.Post("Button3:Click", new() { ["XM"] = "有照片", ["GH"] = "E303", ["SFZH"] = "1", ["LXDH"] = "1", ["BM"] = AdminDepartment, ["ZW"] = AdminPostion });
        Assert.Contains("保存成功", b.Message);
        // Saving the employee stores the form's photo path and attachment name in ZP and FJ.
        Assert.Equal(photo + "|" + fj, site.Scalar("select ZP + '|' + FJ from Employee where Number='E303'"));

        // The first drop deletes the photo file and clears the field. The second drop finds no
        // photo.
        b.Post("btDrop:Click");
        Assert.Equal("", b.Fields["hifPhoto"]);
        Assert.ThrowsAny<Exception>(() => b.GetBytes(photo.Substring(1)));
        b.Post("btDrop:Click");
        Assert.Contains("没有照片可删除", b.Message);
        // Button2 deletes the attachment file, which then can no longer be downloaded.
        b.Post("Button2:Click");
        Assert.Contains("删除成功", b.Message);
        Assert.ThrowsAny<Exception>(() => b.GetBytes("/UpLoadFile/" + Uri.EscapeDataString(fj)));

        AddEmployee("S3P1", "无附件", AdminDepartment, AdminPostion);
        // E303 is selected, then S3P1, which has an empty FJ. Saving S3P1 must not carry E303's
        // attachment over.
        b.Post("RowSelectionModel1:RowSelect", extraParams: "{\"Number\":\"E303\"}", select: ("RowSelectionModel1", new[] { "E303" }));
        b.Post("RowSelectionModel1:RowSelect", extraParams: "{\"Number\":\"S3P1\"}", select: ("RowSelectionModel1", new[] { "S3P1" }));
        b.Post("Button3:Click", new() { ["SFZH"] = "1", ["LXDH"] = "1" });
        Assert.Contains("保存成功", b.Message);
        Assert.Equal("", site.Scalar("select FJ from Employee where Number='S3P1'"));
    }

    [Fact]
    public void Deleting_an_employee_is_refused_while_they_have_a_user_account()
    {
        AddEmployee("S3D1", "待删员工", AdminDepartment, AdminPostion);
        site.Sql("insert into UserInfo(LoginAccount, Name) values('S3D1', N'待删员工')");
        var b = Open("Employee.aspx");
        // Deleting with nothing selected is refused. With S3D1 selected, the message names the
        // employee and reports the existing user row.
        b.Post("Button4:Click");
        Assert.Contains("请先选择要删除的数据", b.Message);
        b.Post("Button4:Click", select: ("RowSelectionModel1", new[] { "S3D1" }));
        Assert.Contains("员工：S3D1", b.Message);
        Assert.Contains("已在用户表中存在", b.Message);

        // Once the user row is removed, the same delete succeeds. The grid is redrawn without the
        // employee and still shows admin.
        site.Sql("delete from UserInfo where LoginAccount='S3D1'");
        b.Post("Button4:Click", select: ("RowSelectionModel1", new[] { "S3D1" }));
        Assert.Contains("删除成功", b.Message);
        Assert.Equal("0", site.Scalar("select count(*) from Employee where Number='S3D1'"));
        Assert.DoesNotContain("待删员工", b.Html);
        Assert.Contains("data-id=\"admin\"", b.Html);
    }

    [Fact]
    public void A_department_or_position_change_is_refused_while_the_employee_is_an_approver()
    {
        string bm = AddRow("Department", "审批部");
        AddEmployee("S3A1", "审批人", AdminDepartment, AdminPostion);
        site.Sql("insert into UserInfo(LoginAccount, Name) values('S3A1', N'审批人')");
        // The user is made an approver of flow 1 by a WorkFlowQZGroup row.
        site.Sql("insert into WorkFlowQZGroup(WorkFlowViewXMLId, UserId) select 1, Id from UserInfo where LoginAccount='S3A1'");

        var b = Open("Employee.aspx");
        b.Post("RowSelectionModel1:RowSelect", extraParams: "{\"Number\":\"S3A1\"}", select: ("RowSelectionModel1", new[] { "S3A1" }));
        // Changing the department of an approver is refused, and the stored BM is unchanged.
        b.Post("Button3:Click", new() { ["BM"] = bm, ["SFZH"] = "1", ["LXDH"] = "1" });
        Assert.Contains("该员工已在审批人员中,请先去除后再修改", b.Message);
        Assert.Equal(AdminDepartment, site.Scalar("select BM from Employee where Number='S3A1'"));

        // Putting BM back to its old value while changing another field saves, so only a
        // department or position change is blocked.
        b.Post("Button3:Click", new() { ["BM"] = AdminDepartment, ["MZ"] = "汉" });
        Assert.Contains("保存成功", b.Message);
        Assert.Equal("汉", site.Scalar("select MZ from Employee where Number='S3A1'"));
    }

    [Fact]
    public void Access_granted_to_an_employee_lets_them_log_in_and_is_reset_and_revoked()
    {
        AddEmployee("S3U1", "王五", AdminDepartment, AdminPostion);
        // An employee without a UserInfo row cannot log in.
        Assert.Contains("登录失败", LogIn("S3U1").Message);

        var b = Open("UserManger.aspx");
        RowId(b, "王五");
        // Add creates the user row from the checked employee, taking the employee's name,
        // department and position.
        b.Post("Add", select: ("CheckboxSelectionModel2", new[] { "S3U1" }));
        Assert.Contains("设置成功", b.Message);
        // The row's data-r holds HTML-encoded JSON, so the quotes appear as &quot; and State must
        // read 是.
        Assert.Matches("data-r=\"[^\"]*王五[^\"]*State&quot;:&quot;是", b.Html);
        Assert.Equal("王五", site.Scalar($"select Name from UserInfo where LoginAccount='S3U1' and DepartmentId={AdminDepartment} and Postion={AdminPostion}"));
        var u = LogIn("S3U1");
        Assert.Equal("/Main.aspx", u.Location.AbsolutePath);
        Assert.Contains(">系统设置<", u.Html);

        // Granting access to an employee who already has a user row is refused.
        b.Post("Add", select: ("CheckboxSelectionModel2", new[] { "S3U1" }));
        Assert.Contains("设置失败,所选员工在用户表中已存在", b.Message);

        // PSW is changed first so that the reset can be seen. After Reset, PSW must equal the
        // fixed value this test expects.
        site.Sql("update UserInfo set PSW='x' where LoginAccount='S3U1'");
        b.Post("Reset", select: ("CheckboxSelectionModel2", new[] { "S3U1" }));
        Assert.Contains("密码重置成功,初始密码为 111", b.Message);
        Assert.Equal("698d51a19d8a121ce581499d7b701668", site.Scalar("select PSW from UserInfo where LoginAccount='S3U1'"));

        // Drop deletes the user row, and login fails again.
        b.Post("Drop", select: ("CheckboxSelectionModel2", new[] { "S3U1" }));
        Assert.Contains("取消成功", b.Message);
        Assert.Equal("0", site.Scalar("select count(*) from UserInfo where LoginAccount='S3U1'"));
        Assert.Contains("登录失败", LogIn("S3U1").Message);
    }

    [Fact]
    public void User_accounts_are_listed_by_name_department_and_position()
    {
        string bm = AddRow("Department", "账号部"), zw = AddRow("Postion", "账号职务");
        AddEmployee("S3L1", "账号甲", bm, AdminPostion);
        AddEmployee("S3L2", "账号乙", AdminDepartment, zw);

        var b = Open("UserManger.aspx");
        Assert.Contains("账号甲", b.Html);
        Assert.Contains("data-id=\"admin\"", b.Html);
        // A name search on 账号 matches both seeded employees and hides admin. Each later post
        // clears the previous filter before it sets the next.
        b.Post("XMSearch", new() { ["txtXMSearch"] = "账号" });
        Assert.Contains("账号甲", b.Html);
        Assert.Contains("账号乙", b.Html);
        Assert.DoesNotContain("data-id=\"admin\"", b.Html);
        b.Post("BMSearch", new() { ["txtXMSearch"] = "", ["cbBMSearch"] = bm });
        Assert.Contains("账号甲", b.Html);
        Assert.DoesNotContain("账号乙", b.Html);
        b.Post("ZWSearch", new() { ["cbBMSearch"] = "", ["cbZWSearch"] = zw });
        Assert.Contains("账号乙", b.Html);
        Assert.DoesNotContain("账号甲", b.Html);
    }
}
