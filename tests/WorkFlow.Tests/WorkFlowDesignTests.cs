/*
 * These tests cover the flow list page, the designer, and the handlers the designer calls. Design
 * replays index.html's handler requests over an HttpClient that shares admin's login cookies. It
 * builds a WorkFlow XML of alternating Line and Node elements, then registers branch values and
 * steps. The other tests use those flows to check categories, approvers, the Word and HTML
 * templates, enabling, deletion and the lock on flows with open approvals. They check through
 * Browser posts and SQL queries. Each test instance gets a random six-character suffix n, which is
 * appended to every name and account it creates, so rows left in the shared database by other
 * tests cannot collide with its own.
 */
using System.Xml.Linq;
using Xunit;

namespace WorkFlow.Tests;

// FlowPage/WorkFlowList.aspx with the designer index.html and its handlers, the category tree, approvers,
// the Word template (CreateDoc/upload/GetDoc), the HTML template (TheFromEdit), enabling and deleting flows.
[Collection("site")]
public class WorkFlowDesignTests(Site site)
{
    /// <summary>
    /// The list page is opened through its Account query. Open does not log in first.
    /// </summary>
    const string List = "/FlowPage/WorkFlowList.aspx?Account=admin";
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own suffix.
    /// </summary>
    readonly string n = Guid.NewGuid().ToString("N").Substring(0, 6);

    // Two departments with one user each (a second user in the first); returns their department ids.
    (string a, string b) Departments()
    {
        site.Sql($"insert into Department(Name) values('财务{n}')");
        // max(Id) picks the department just inserted. This holds because tests in the collection
        // run one at a time.
        string a = site.Scalar("select max(Id) from Department");
        site.Sql($"insert into Department(Name) values('人事{n}')");
        string b = site.Scalar("select max(Id) from Department");
        site.Sql($"insert into UserInfo(LoginAccount, Name, DepartmentId, Postion) values('a{n}', '张{n}', {a}, 1)");
        site.Sql($"insert into UserInfo(LoginAccount, Name, DepartmentId, Postion) values('c{n}', '陈{n}', {a}, 1)");
        site.Sql($"insert into UserInfo(LoginAccount, Name, DepartmentId, Postion) values('b{n}', '李{n}', {b}, 1)");
        return (a, b);
    }

    /// <summary>
    /// User("a") gives the Id of account a{n}, the first user in department a.
    /// </summary>
    string User(string account) => site.Scalar($"select Id from UserInfo where LoginAccount='{account}{n}'");

    // Requests as admin's browser sends them from the designer and CreateDoc, with its login.
    HttpClient AdminHttp()
    {
        var b = new Browser(site);
        b.LogIn("admin");
        // The HttpClient shares the Browser's CookieContainer, so its requests carry the session
        // created by logging in.
        return new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies });
    }

    // Saves a flow the way index.html does: XMLCreate, the new Id from WorkFlowViewXML.ashx, the connectors' branch
    // values, the steps in order, and for an edit the old flow's removal. Values are encoded twice, as the handlers decode twice.
    string Design(string name, string ms, (string dept, string branch)[] steps, string oldId = null)
    {
        var http = AdminHttp();
        http.BaseAddress = new Uri(site.Url + "/FlowPage/");
        string E(string s) => Uri.EscapeDataString(s);
        // Each query value is escaped twice, so "&" becomes "%26" and then "%2526".
        string Get(string url, params (string k, string v)[] q) => http.GetStringAsync(url + "?" + string.Join("&", q.Select(p => p.k + "=" + E(E(p.v))))).Result;
        // Form values are escaped once here, and FormUrlEncodedContent encodes them once more.
        string Post(string url, params (string k, string v)[] f) => http.PostAsync(url, new FormUrlEncodedContent(f.Select(p => KeyValuePair.Create(p.k, E(p.v))))).Result.Content.ReadAsStringAsync().Result;

        // GetDepartment returns comma-separated "name-id" entries. Keying by the text after the
        // last '-' lets labels[id] give the full label, such as "财务xxxxxx-5".
        var labels = Get("GetDepartment.ashx").Split(',', StringSplitOptions.RemoveEmptyEntries).ToDictionary(x => x.Substring(x.LastIndexOf('-') + 1));
        // Step i is a Line and then a Node. For two steps this gives line1 begin→node1, node1,
        // then line2 node1→node2, node2. Each line carries its step's branch value, and each node
        // carries the department label.
        var xml = new XElement("WorkFlow", new XAttribute("Name", name), new XAttribute("MS", ms), steps.SelectMany((s, i) => new[] {
            new XElement("Line", new XAttribute("Id", "line" + (i + 1)), new XAttribute("From", i == 0 ? "begin" : "node" + i), new XAttribute("To", "node" + (i + 1)), new XAttribute("Value", s.branch)),
            new XElement("Node", new XAttribute("Id", "node" + (i + 1)), new XAttribute("Name", labels[s.dept])) }));
        // XMLCreate answers "1" when the flow is saved.
        Assert.Equal("1", Post("XMLCreate.ashx", ("info", xml.ToString(SaveOptions.DisableFormatting)), ("name", name), ("ms", ms)));
        // method1 lists "name-id" entries. The id is the text after the first entry that starts
        // with the flow name and a '-'.
        string id = Get("WorkFlowViewXML.ashx", ("command", "method1"), ("value", "")).Split(',').First(x => x.StartsWith(name + "-")).Substring(name.Length + 1);
        for (int i = 0; i < steps.Length; i++)
            if (steps[i].branch != "") Post("WorkFlowViewList_LJXValue.ashx", ("LJXId", "line" + (i + 1)), ("LJXValues", steps[i].branch), ("WorkFlowViewXMLName", name));
        // One call per step, in step order. The first test sees the stored TheOrder as 1, 2.
        for (int i = 0; i < steps.Length; i++) Get("WorkFlowViewList.ashx", ("Name", labels[steps[i].dept]), ("LJXId", "line" + (i + 1)), ("WorkFlowViewXMLId", id));
        // The old flow is removed only after the new one is registered. The edit test shows that
        // its category, approvers and template then belong to the new id.
        if (oldId != null) Get("Delete_ViewXML_ViewList_ViewList_LJXValue.ashx", ("Id", oldId));
        return id;
    }

    Browser Open()
    {
        var b = new Browser(site);
        b.Get(List);
        return b;
    }

    // The page an iframe window holds, as a path the Browser can GET.

    static string Part(string html, string from, string to) { int i = html.IndexOf(from); return html.Substring(i, html.IndexOf(to, i) - i); }

    static string Params(string id, string command, string name = "") => $"{{\"Id\":\"{id}\",\"Name\":\"{name}\",\"command\":\"{command}\"}}";

    [Fact]
    public void Admin_designs_a_two_step_flow_with_a_branch()
    {
        var (a, b) = Departments();
        var page = Open();
        // Button5 shows Window4, whose field becomes "1", with the designer page in its iframe.
        page.Post("Button5:Click");
        Assert.Equal("1", page.Fields["Window4"]);
        Assert.Equal("/FlowPage/index.html", Browser.Frame(page.Html, "Window4"));
        Assert.Contains("GetDepartment.ashx", new Browser(site).Get("/FlowPage/index.html"));
        // An anonymous browser also gets the department list in the "name-id," form.
        Assert.Contains($"财务{n}-{a},", new Browser(site).Get("/FlowPage/GetDepartment.ashx"));

        string id = Design($"请假{n}", "员工请假 & 审批", [(a, ""), (b, "大于3天")]);
        // Closing the window redraws the list, which then shows the new flow.
        page.Post("Window4Close");
        Assert.Equal("0", page.Fields["Window4"]);
        Assert.Contains($"请假{n}", page.Html);
        // The steps are read in TheOrder. ifnull turns the first step's missing branch value into
        // an empty string.
        Assert.Equal($"1:财务{n}:{a}:|2:人事{n}:{b}:大于3天", site.Scalar($"select group_concat(TheOrder || ':' || Name || ':' || DepartmentId || ':' || ifnull(LJXValues, ''), '|') from (select * from WorkFlowViewList where WorkFlowViewXMLId={id} order by TheOrder)"));

        var xml = XElement.Parse(new Browser(site).Get("/FlowPage/GetXMLInfo.ashx?NameInfo=" + id));
        // MS comes back intact, "&" included, after the double encoding.
        Assert.Equal("员工请假 & 审批", (string)xml.Attribute("MS"));
        Assert.Equal(new[] { $"财务{n}-{a}", $"人事{n}-{b}" }, xml.Elements("Node").Select(x => (string)x.Attribute("Name")));
        // method2 returns text that ends with ★name★MS for the given id.
        Assert.EndsWith($"★请假{n}★员工请假 & 审批", new Browser(site).Get($"/FlowPage/WorkFlowViewXML.ashx?command=method2&value={id}"));
    }

    [Fact]
    public void Editing_a_flow_saves_it_anew_and_moves_its_category_signers_and_template()
    {
        var (a, b) = Departments();
        string old = Design($"报销{n}", "旧", [(a, "")]);
        site.Sql($"insert into WorkFlowGroup(Name) values('编辑{n}')");
        string group = site.Scalar("select max(Id) from WorkFlowGroup");
        site.Sql($"insert into WorkFlowGroup_Info(WorkFlowGroupId, WorkFlowViewXMLId) values({group}, {old})");
        site.Sql($"insert into WorkFlowQZGroup(WorkFlowViewXMLId, UserId) values({old}, {User("a")})");
        site.Sql($"insert into Doc(DocID, DocTitle, DocType, WorkFlowViewXMLId) values('', '报销', 'doc', {old})");

        var page = Open();
        // EditWorkFlow opens the designer with the flow's id in its query.
        page.Post("GridPanel2:Command", extraParams: Params(old, "EditWorkFlow"));
        Assert.Equal($"/FlowPage/index.html?id={old}", Browser.Frame(page.Html, "Window4"));
        Assert.Contains("Name=\"报销", new Browser(site).Get("/FlowPage/GetXMLInfo.ashx?NameInfo=" + old));

        string id = Design($"报销{n}", "新", [(b, ""), (a, "")], old);
        // The old flow and its steps are gone.
        Assert.Equal("0", site.Scalar($"select (select count(*) from WorkFlowViewXML where Id={old}) + (select count(*) from WorkFlowViewList where WorkFlowViewXMLId={old})"));
        Assert.Equal("2", site.Scalar($"select count(*) from WorkFlowViewList where WorkFlowViewXMLId={id}"));
        Assert.Equal(group, site.Scalar($"select WorkFlowGroupId from WorkFlowGroup_Info where WorkFlowViewXMLId={id}"));
        // The product is 1 only when the new flow has exactly one approver row and one Doc row.
        Assert.Equal("1", site.Scalar($"select (select count(*) from WorkFlowQZGroup where WorkFlowViewXMLId={id}) * (select count(*) from Doc where WorkFlowViewXMLId={id})"));
        page.Post("Window4Close");
        Assert.Contains(">新<", page.Html);
    }

    [Fact]
    public void Admin_files_flows_in_categories_moves_and_removes_them()
    {
        var (a, _) = Departments();
        string flow = Design($"采购{n}", "", [(a, "")]);
        var page = Open();
        page.Post("Button2:Click");
        Assert.Equal("1", page.Fields["Window1"]);
        // A blank category name is refused, a repeated name is refused, and a new name saves.
        page.Post("Button1:Click", new() { ["txtName"] = " " });
        Assert.Contains("名称不能为空", page.Message);
        page.Post("Button1:Click", new() { ["txtName"] = $"行政{n}" });
        Assert.Contains("保存成功", page.Message);
        page.Post("Button1:Click", new() { ["txtName"] = $"行政{n}" });
        Assert.Contains("该名称已存在", page.Message);
        page.Post("Button1:Click", new() { ["txtName"] = $"后勤{n}" });
        string g1 = site.Scalar($"select Id from WorkFlowGroup where Name='行政{n}'"), g2 = site.Scalar($"select Id from WorkFlowGroup where Name='后勤{n}'");
        // Hiding Window1 redraws the page, and each category appears as a 移至→ menu item.
        page.Post("Window1:Hide", new() { ["Window1"] = "0" });
        Assert.Contains($">移至→后勤{n}<", page.Html);

        // Filing a checked flow needs a category chosen in the tree. With hifId empty, the request
        // is refused.
        page.Post("Button3:Click", new() { ["CheckboxSelectionModel1"] = flow, ["hifId"] = "" });
        Assert.Contains("请选择一个流程分类", page.Message);
        // NodeClick chooses the category that the next Button3 files the checked flow into. The
        // tree then nests the flow under that category.
        page.Post("NodeClick", args: [g1]);
        page.Post("Button3:Click", new() { ["CheckboxSelectionModel1"] = flow });
        Assert.Contains("保存成功", page.Message);
        Assert.Matches($"data-id=\"{g1}\"[^>]*>行政{n}</a><ul><li><a[^>]*data-id=\"{flow}\"", page.Html);
        page.Post("NodeClick", args: [g1]);
        page.Post("Button3:Click", new() { ["CheckboxSelectionModel1"] = flow });
        // Filing the same flow in the same category again is refused.
        Assert.Contains("可能该流程已经在 流程分类 中", page.Message);

        // rev moves the flow named by hifId to the category passed as its argument. An unknown
        // flow id is refused.
        page.Post("rev", new() { ["hifId"] = flow }, args: [g2]);
        Assert.Contains("移至成功", page.Message);
        Assert.Equal(g2, site.Scalar($"select WorkFlowGroupId from WorkFlowGroup_Info where WorkFlowViewXMLId={flow}"));
        page.Post("rev", new() { ["hifId"] = "999999" }, args: [g2]);
        Assert.Contains("所选项移至无效", page.Message);

        // Button10 removes the hifId flow from its category and refuses when hifId is empty.
        page.Post("Button10:Click", new() { ["hifId"] = "" });
        Assert.Contains("请选择删除类别中的哪个流程", page.Message);
        page.Post("Button10:Click", new() { ["hifId"] = flow });
        Assert.Contains("删除成功", page.Message);
        Assert.Equal("0", site.Scalar($"select count(*) from WorkFlowGroup_Info where WorkFlowViewXMLId={flow}"));

        page.Post("Button2:Click");
        // Deleting category g1 from Window1's grid removes its row from both the grid and the
        // table.
        page.Post("GridPanel1:Command", extraParams: $"{{\"Id\":\"{g1}\"}}");
        Assert.Contains("删除成功", page.Message);
        Assert.DoesNotContain($"行政{n}", Part(page.Html, "id=\"GridPanel1\"", "</table>"));
        Assert.Equal("0", site.Scalar($"select count(*) from WorkFlowGroup where Id={g1}"));
    }

    [Fact]
    public void Admin_sets_the_approvers_of_each_step()
    {
        var (a, b) = Departments();
        string flow = Design($"用印{n}", "", [(a, ""), (b, "")]);
        // The step ids come out in TheOrder, so steps[0] is the first step.
        string[] steps = site.Scalar($"select group_concat(Id) from (select Id from WorkFlowViewList where WorkFlowViewXMLId={flow} order by TheOrder)").Split(',');
        string zhang = User("a"), chen = User("c"), li = User("b");
        // This builds the row-select payload for step i, with TheOrder one-based.
        string Step(int i, string dept) => $"{{\"Id\":\"{dept}\",\"Other\":\"\",\"TheOrder\":\"{i + 1}\",\"WorkFlowViewListId\":\"{steps[i]}\"}}";

        var page = Open();
        // SPUser opens Window2 and lists the flow's step departments.
        page.Post("GridPanel2:Command", extraParams: Params(flow, "SPUser"));
        Assert.Equal("1", page.Fields["Window2"]);
        Assert.Contains($">财务{n}<", page.Html);
        Assert.Contains($">人事{n}<", page.Html);

        // Selecting step 0 lists the users of department a.
        page.Post("RowSelectionModel1:RowSelect", extraParams: Step(0, a));
        Assert.Contains($">张{n}<", page.Html);
        // Another admin opening another flow's approvers meanwhile changes nothing on this page.
        Open().Post("GridPanel2:Command", extraParams: Params(Design($"另{n}", "", [(b, "")]), "SPUser"));
        Assert.DoesNotContain($">李{n}<", page.Html);
        // The name search 陈 hides 张 from the candidate list.
        page.Post("Button4:Click", new() { ["txtUserName"] = $"陈{n}" });
        Assert.DoesNotContain($">张{n}<", page.Html);
        // ChangeInfo makes the checked user an approver of the selected step. Adding the same user
        // again is refused.
        page.Post("ChangeInfo", new() { ["CheckboxSelectionModel2"] = zhang });
        Assert.Contains("保存成功", page.Message);
        page.Post("RowSelectionModel1:RowSelect", extraParams: Step(0, a));
        page.Post("ChangeInfo", new() { ["CheckboxSelectionModel2"] = zhang });
        Assert.Contains("所选人员中已有设置为可审批", page.Message);
        page.Post("ChangeInfo", new() { ["CheckboxSelectionModel2"] = chen });
        string qz = site.Scalar($"select Id from WorkFlowQZGroup where WorkFlowViewXMLId={flow} and UserId={chen}");
        // ChangeBQ takes a JSON array of rows and sets BQ on the given approver row.
        page.Post("ChangeBQ", args: [$"[{{\"Id\":\"{chen}\",\"WorkFlowQZGroupId\":\"{qz}\",\"BQ\":\"是\"}}]"]);
        Assert.Contains("设置成功", page.Message);
        Assert.Equal("是", site.Scalar($"select BQ from WorkFlowQZGroup where Id={qz}"));

        page.Post("RowSelectionModel1:RowSelect", extraParams: Step(1, b));
        Assert.DoesNotContain($">张{n}<", page.Html);
        page.Post("ChangeInfo", new() { ["CheckboxSelectionModel2"] = li });
        Assert.Contains($">李{n}<", page.Html);
        // Rows are ordered by Id. Each row records its step, its user and BQ, and BQ is 否 unless
        // changed.
        Assert.Equal($"{steps[0]}:{zhang}:否|{steps[0]}:{chen}:是|{steps[1]}:{li}:否", site.Scalar($"select group_concat(WorkFlowViewListId || ':' || UserId || ':' || BQ, '|') from (select * from WorkFlowQZGroup where WorkFlowViewXMLId={flow} order by Id)"));

        page.Post("RowSelectionModel1:RowSelect", extraParams: Step(0, a));
        // Deleting 张 from step 0's grid leaves 陈 there.
        page.Post("GridPanel5:Command", extraParams: $"{{\"Id\":\"{zhang}\"}}");
        Assert.Contains("删除成功", page.Message);
        Assert.DoesNotContain($">张{n}<", Part(page.Html, "id=\"GridPanel5\"", "id=\"Panel5\""));
        Assert.Contains($">陈{n}<", Part(page.Html, "id=\"GridPanel5\"", "id=\"Panel5\""));
        Assert.Equal("0", site.Scalar($"select count(*) from WorkFlowQZGroup where WorkFlowViewXMLId={flow} and UserId={zhang}"));
    }

    [Fact]
    public void Admin_uploads_and_downloads_the_Word_template()
    {
        var (a, _) = Departments();
        string flow = Design($"合同{n}", "", [(a, "")]);
        var page = Open();
        page.Post("GridPanel2:Command", extraParams: Params(flow, "EditInfo", $"合同{n}"));
        Assert.Equal("1", page.Fields["Window5"]);
        // On the first open, Window5's iframe URL has no UpdateInfo.
        Assert.DoesNotContain("UpdateInfo", Browser.Frame(page.Html, "Window5"));

        var doc = new Browser(site);
        doc.Get(Browser.Frame(page.Html, "Window5"));
        Assert.Contains($">合同{n}<", doc.Html);
        // CreateDoc escapes the Info text, so the tags appear as entities.
        Assert.Contains("&lt;b&gt;合同&lt;/b&gt;</h3>", new Browser(site).Get($"/FlowPage/CreateDoc.aspx?WorkFlowViewXMLId={flow}&Info=" + Uri.EscapeDataString("<b>合同</b>")));
        Assert.Contains($"GetDoc.aspx?WorkFlowViewXMLId={flow}", doc.Html);
        var fields = new Dictionary<string, string>(doc.Fields);
        // Posting the form without a file returns "No File Upload!".
        Assert.Equal("No File Upload!", Upload(fields, null));
        var anonymous = new MultipartFormDataContent { { new StringContent(flow), "WorkFlowViewXMLId" }, { new StringContent("update"), "UpdateType" }, { new StringContent("doc"), "DocType" }, { new ByteArrayContent([9]), "DocContent", "a.doc" } };
        // A post without admin's cookies must not succeed.
        Assert.NotEqual("succeed", new HttpClient().PostAsync(site.Url + "/FlowPage/upload.aspx", anonymous).Result.Content.ReadAsStringAsync().Result);
        Assert.Equal("succeed", Upload(fields, [0xD0, 0xCF, 1, 2]));
        Assert.Equal(new byte[] { 0xD0, 0xCF, 1, 2 }, doc.GetBytes($"/FlowPage/GetDoc.aspx?WorkFlowViewXMLId={flow}"));

        page.Post("Window5Close");
        // Once a template exists, the list marks the flow 已设置.
        Assert.Contains("已设置", page.Html);
        page.Post("GridPanel2:Command", extraParams: Params(flow, "EditInfo", $"合同{n}"));
        doc.Get(Browser.Frame(page.Html, "Window5"));
        // Reopening loads the form with UpdateType "update". The new upload replaces the content
        // and still leaves one Doc row.
        Assert.Equal("update", doc.Fields["UpdateType"]);
        Assert.Equal("succeed", Upload(new Dictionary<string, string>(doc.Fields), [7, 8]));
        Assert.Equal(new byte[] { 7, 8 }, doc.GetBytes($"/FlowPage/GetDoc.aspx?WorkFlowViewXMLId={flow}"));
        Assert.Equal("1", site.Scalar($"select count(*) from Doc where WorkFlowViewXMLId={flow}"));
    }

    // Posts CreateDoc's form (its fields and the chosen file) to upload.aspx, as its submit button does.
    string Upload(Dictionary<string, string> fields, byte[] file)
    {
        var form = new MultipartFormDataContent();
        // Every field of CreateDoc's form is copied. The file part is added only when `file` is
        // not null.
        foreach (var kv in fields) form.Add(new StringContent(kv.Value), kv.Key);
        if (file != null) form.Add(new ByteArrayContent(file), "DocContent", "模版.doc");
        return AdminHttp().PostAsync(site.Url + "/FlowPage/upload.aspx", form).Result.Content.ReadAsStringAsync().Result;
    }

    [Fact]
    public void Admin_edits_the_HTML_form_template()
    {
        var (a, _) = Departments();
        string flow = Design($"表单{n}", "", [(a, "")]);
        Assert.Contains("TheFromEdit.aspx?Id=", Open().Html);
        var b = new Browser(site);
        b.Get($"/FlowPage/TheFromEdit.aspx?Id={flow}");
        // The button's name and value are posted as a submit would send them. A blank template is
        // refused.
        b.Post(set: new() { ["ContentInfo"] = " ", ["Button1"] = "保存表单模版" });
        Assert.Contains("表单内容不能为空", b.Html);
        b.Post(set: new() { ["ContentInfo"] = "<table><tr><td>天数</td></tr></table>", ["Button1"] = "保存表单模版" });
        Assert.Contains("保存成功", b.Html);
        // After saving, the page runs script that reaches Window3 in the parent page.
        Assert.Contains("parent.Ext.getCmp('Window3')", b.Html);
        b.Get($"/FlowPage/TheFromEdit.aspx?Id={flow}");
        // Reloading shows the saved template, compared after trimming whitespace.
        Assert.Equal("<table><tr><td>天数</td></tr></table>", b.Fields["ContentInfo"].Trim());
    }

    [Fact]
    public void Admin_disables_and_enables_a_flow()
    {
        var (a, _) = Departments();
        string flow = Design($"出差{n}", "", [(a, "")]);
        var page = Open();
        // Save accepts the record as a JSON array and also as a single object.
        page.Post("Save", args: [$"[{{\"Id\":\"{flow}\",\"StatuesInfo\":\"停用\"}}]"]);
        Assert.Contains("操作成功", page.Message);
        Assert.Equal("停用", site.Scalar($"select StatuesInfo from WorkFlowViewXML where Id={flow}"));
        Assert.Contains("value=\"停用\"", page.Html);
        page.Post("Save", args: [$"{{\"Id\":\"{flow}\",\"StatuesInfo\":\"启用\"}}"]);
        Assert.Equal("启用", site.Scalar($"select StatuesInfo from WorkFlowViewXML where Id={flow}"));
    }

    [Fact]
    public void Admin_deletes_a_flow_and_keeps_the_others()
    {
        var (a, _) = Departments();
        string keep = Design($"保留{n}", "", [(a, "")]), drop = Design($"删除{n}", "", [(a, "")]);
        site.Sql($"insert into WorkFlowQZGroup(WorkFlowViewXMLId, UserId) values({drop}, {User("a")})");
        var page = Open();
        // Deleting with nothing checked is refused.
        page.Post("Button6:Click");
        Assert.Contains("请先选择要删除的数据", page.Message);
        page.Post("Button6:Click", new() { ["CheckboxSelectionModel1"] = drop });
        Assert.Contains("删除成功", page.Message);
        Assert.DoesNotContain($"删除{n}", page.Html);
        Assert.Contains($"保留{n}", page.Html);
        // The deleted flow's steps and approver rows go with it, while the kept flow keeps its
        // step.
        Assert.Equal("0", site.Scalar($"select (select count(*) from WorkFlowViewXML where Id={drop}) + (select count(*) from WorkFlowViewList where WorkFlowViewXMLId={drop}) + (select count(*) from WorkFlowQZGroup where WorkFlowViewXMLId={drop})"));
        Assert.Equal("1", site.Scalar($"select count(*) from WorkFlowViewList where WorkFlowViewXMLId={keep}"));
    }

    [Fact]
    public void A_flow_with_unfinished_approvals_cannot_be_changed()
    {
        var (a, _) = Departments();
        string flow = Design($"在办{n}", "", [(a, "")]);
        // A log row with States 0 marks an approval still open on the flow.
        site.Sql($"insert into User_WorkFlow_View_Log(User_WorkFlow_Order_ID, WorkFlowViewXMLId, SPUserId, TheOrder, States) values('WF{n}', {flow}, 'a{n}', 1, 0)");
        var page = Open();
        foreach (var command in new[] { "EditWorkFlow", "EditInfo" })
        {
            page.Post("GridPanel2:Command", extraParams: Params(flow, command));
            Assert.Contains("不允许修改流程", page.Message);
        }
        page.Post("GridPanel2:Command", extraParams: Params(flow, "SPUser"));
        Assert.Contains("不允许修改审批人员", page.Message);
        // Window2 stays closed after the refusal.
        Assert.Equal("0", page.Fields["Window2"]);
    }

    [Fact]
    public void The_WebOffice_host_pages_open_and_the_installer_streams()
    {
        Assert.Contains("Upload.aspx", new Browser(site).Get("/FlowPage/WordOpen/CreateDoc.aspx"));
        Assert.Contains("id=\"Panel9\"", new Browser(site).Get("/FlowPage/WorkFlowIndex.aspx"));
        // The installer file is written under the run directory's site/Tool folder, and
        // /Upload.aspx must stream it back byte for byte.
        string tool = Path.Combine(site.RunDir, "site", "Tool");
        Directory.CreateDirectory(tool);
        File.WriteAllBytes(Path.Combine(tool, "WebOffice_Setup.exe"), [0x4D, 0x5A, 9]);
        Assert.Equal(new byte[] { 0x4D, 0x5A, 9 }, new Browser(site).GetBytes("/Upload.aspx"));
    }
}
