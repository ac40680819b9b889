/*
 * Drives the workflow site end to end through the shared site fixture, using direct SQL to seed
 * data and a Browser to post pages. Flow, User and Id insert a flow definition with one department
 * per step, its signers and a creator account, reading each new key back with max(Id).
 * OpenCreatePage, Save and Create produce an instance. Order reads the creator's newest instance
 * number. Start, Approval and Agree move the instance forward, and each tests call them in that
 * order because every step reads rows the previous one wrote. Table rows and accounts carry a
 * per-test tag such as 5a so tests sharing one database do not see each other's data.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace WorkFlow.Tests;

// Workflows in use: 新建流程 (Index, the Word-form create page and its save page, the HTML-form page), 我的流程,
// 待办流程 with the approval page, 沟通, the read-only view, the print view and the document streams.
[Collection("site")]
public class WorkFlowUseTests(Site site)
{
    /// <summary>
    /// This is the Word form uploaded on every save, and tests compare each downloaded document
    /// stream against these same bytes.
    /// </summary>
    static readonly byte[] Doc = Encoding.UTF8.GetBytes("请假单：三天");

    // A flow named tag; each step is "acc acc* 条件=acc": signers in the step's own department, * = 备签, a prefix = branch value.
    string Flow(string tag, params string[] steps)
    {
        // The flow row's Name is the tag and MS is the tag plus 说明; the returned Id is read back
        // by that Name.
        site.Sql($"insert into WorkFlowViewXML(Name, MS, ViewXML) values('{tag}', '{tag}说明', '<xml/>')");
        string x = site.Scalar($"select max(Id) from WorkFlowViewXML where Name='{tag}'");
        // This Doc row ties a two-byte DocContent to the flow through WorkFlowViewXMLId.
        site.Sql($"insert into Doc(DocID, DocTitle, DocType, DocContent, WorkFlowViewXMLId) values('', '{tag}', 'doc', 0x0102, {x})");
        // The tag plus "c" becomes the creator account in department 1; for example, Flow("请假5a",
        // ...) makes 请假5ac.
        User(tag + "c", "1");
        for (int i = 0; i < steps.Length; i++)
        {
            // "大额=f5big" splits into branch 大额 with signer f5big, while "e5s1 e5b1*" has no '='
            // and so no branch, and its signers are e5s1 and the standby e5b1.
            string[] s = steps[i].Split('=');
            // Each step gets its own department named tag plus index, such as 付款5f0, so the step's
            // signers are created there.
            string branch = s.Length > 1 ? s[0] : "", dept = Id("Department", $"insert into Department(Name) values('{tag}{i}')");
            // TheOrder is 1-based, which is what Signers reads from the log, and LJXValues holds
            // the branch value or an empty string.
            string list = Id("WorkFlowViewList", $"insert into WorkFlowViewList(WorkFlowViewXMLId, LJXId, Name, DepartmentId, Other, TheOrder, LJXValues) values({x}, 'L{i}', '第{i + 1}步', {dept}, '', {i + 1}, '{branch}')");
            // Only branch steps get this row; the branch test shows its values coming back as
            // options when starting.
            if (branch != "") site.Sql($"insert into WorkFlowViewList_LJXValue(WorkFlowViewXMLId, LJXId, LJXValues) values({x}, 'L{i}', '{branch}')");
            foreach (string acc in s[^1].Split(' '))
            {
                // The trailing * only marks a standby signer, so it is removed before the account
                // is created.
                string user = User(acc.TrimEnd('*'), dept);
                // BQ is 是 for a standby signer and 否 otherwise.
                site.Sql($"insert into WorkFlowQZGroup(WorkFlowViewXMLId, UserId, WorkFlowViewListId, BQ) values({x}, {user}, {list}, '{(acc.EndsWith('*') ? "是" : "否")}')");
            }
        }
        // The flow Id is returned as text and is used in URLs and as the second half of the
        // "order,flow" checkbox values.
        return x;
    }

    string User(string acc, string dept)
    {
        // An Employee row is written alongside the login row, with Number and GH equal to the
        // account.
        site.Sql($"insert into Employee(Number, XM, GH, BM, ZW) values('{acc}', '{acc}名', '{acc}', {dept}, 1)");
        // The UserInfo row is created active with state 是, and its Id is what WorkFlowQZGroup
        // references.
        return Id("UserInfo", $"insert into UserInfo(LoginAccount, Name, DepartmentId, Postion, state) values('{acc}', '{acc}名', {dept}, 1, '是')");
    }

    /// <summary>
    /// The row just inserted is found as the table's highest Id.
    /// </summary>
    string Id(string table, string insert) { site.Sql(insert); return site.Scalar($"select max(Id) from {table}"); }

    /// <summary>
    /// The creator's newest instance row is picked by Id, so calling this right after a save
    /// returns that save's order number.
    /// </summary>
    string Order(string creator) => site.Scalar($"select User_WorkFlow_Order_ID from User_WorkFlow_View where Id=(select max(Id) from User_WorkFlow_View where UserId='{creator}')");

    // 新建流程 → pick the flow → 新建 → the create page in Window1.
    Browser OpenCreatePage(string flow, string creator, string address = null, Action between = null)
    {
        var b = new Browser(site);
        b.LogIn(creator);
        // The Account parameter can differ from the logged-in user; one test logs in as 请假5ac but
        // passes a5s1.
        b.Get("/FlowPage/Index.aspx?Account=" + (address ?? creator));
        // The chosen flow tile's data-r record is HTML-decoded, wrapped in a JSON array and sent
        // as a JSON string in Values, the form ImageView:Click expects.
        string record = WebUtility.HtmlDecode(Regex.Match(b.Html, $"data-id=\"{flow}\" data-r=\"([^\"]*)\"").Groups[1].Value);
        b.Post("ImageView:Click", extraParams: "{\"Values\":" + JsonString("[" + record + "]") + "}");
        // This runs after the tile is chosen and before 新建; one test opens another flow in a
        // second session here to show that selection does not carry over.
        between?.Invoke();
        b.Post("btAdd:Click");
        b.Get(Browser.Frame(b.Html, "Window1"));
        return b;
    }

    // The create page's 保存 button posts its form (formaction) to SaveWorkFlow.aspx.
    string Save(Browser b, string state, byte[] doc, string notes = "请批准")
    {
        var form = new MultipartFormDataContent();
        // All current page fields are posted again so hidden page state survives, with only State
        // and Notes replaced.
        var values = new Dictionary<string, string>(b.Fields) { ["State"] = state, ["Notes"] = notes };
        foreach (var kv in values) form.Add(new StringContent(kv.Value, Encoding.UTF8), kv.Key);
        // An empty array reaches the refusal message when creating, but when editing an existing
        // instance the stored document remains downloadable afterwards.
        form.Add(new ByteArrayContent(doc), "WorkFlowInfo", "form.doc");
        // Sharing the Browser's cookies posts in the same login session; the edit test shows that
        // another login gets 保存失败.
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies });
        // The path is resolved against the create page's address, and the response body text is
        // returned for assertions.
        return http.PostAsync(new Uri(b.Location, "SaveWorkFlow.aspx"), form).Result.Content.ReadAsStringAsync().Result;
    }

    string Create(string flow, string creator, string state = "开始", params string[] attachments)
    {
        var b = OpenCreatePage(flow, creator);
        // Each attachment's content is its name plus 内容, for example "plan.txt内容", which the
        // download test reads back.
        foreach (string a in attachments) b.Post(set: new() { ["btUpLoad"] = "上传" }, upload: ("fupFilePath", a, Encoding.UTF8.GetBytes(a + "内容")));
        Assert.Contains("保存成功", Save(b, state, Doc));
        return Order(creator);
    }

    /// <summary>
    /// Signer log rows for TheOrder 1 to 3 are joined with empty results dropped; a started
    /// two-step flow gives "b5s1,b5s2" and an unstarted one gives "".
    /// </summary>
    string Signers(string order) => string.Join(",", Enumerable.Range(1, 3).Select(i => site.Scalar($"select SPUserId from User_WorkFlow_View_Log where User_WorkFlow_Order_ID='{order}' and TheOrder={i}")).Where(a => a != ""));

    /// <summary>
    /// This page is opened only through the Account query parameter, without logging in.
    /// </summary>
    Browser MyList(string acc) { var b = new Browser(site); b.Get("/FlowPage/MyWorkFlowPage/MyWorkFlowList.aspx?Account=" + acc); return b; }

    string Start(string creator, string order, string flow)
    {
        var b = MyList(creator);
        // The grid's checkbox value is the order number and flow Id joined by a comma.
        b.Post("Button2:Click", new() { ["CheckboxSelectionModel1"] = order + "," + flow });
        return b.Message;
    }

    Browser Main(string acc)
    {
        var b = new Browser(site);
        b.LogIn(acc);
        // This update renders the counters, such as 待办流程:n and 沟通信息:n, that the tests read from
        // the page.
        b.Post("Task1:Update");
        return b;
    }

    // 待办流程 on Main → the list in Window4 → the instance's number, its link → SPIsNo.
    Browser Approval(string acc, string order)
    {
        var b = Main(acc);
        b.Post("LinkButton1:Click");
        b.Get(Browser.Frame(b.Html, "Window4"));
        // The link must both end its href with the order and show the order as its text, so one
        // instance's link is not taken for another's.
        string href = Regex.Match(b.Html, $"href=\"(SPIsNo.aspx[^\"]*{order})\"[^>]*>{order}</a>").Groups[1].Value;
        Assert.NotEqual("", href);
        b.Get(new Uri(b.Location, WebUtility.HtmlDecode(href)).ToString());
        return b;
    }

    // Choosing 同意 posts back (it fills the notes), then 提交.
    static void Agree(Browser b, string notes = "同意")
    {
        // Targeting RadioButtonList1$0 performs the first option's postback, which makes the
        // server fill txtNotes with 同意, as the next line checks.
        b.Post(set: new() { ["RadioButtonList1"] = "同意", ["__EVENTTARGET"] = "RadioButtonList1$0" });
        Assert.Equal("同意", b.Fields["txtNotes"].Trim());
        // The notes are replaced only after that postback; submitting without choosing an option
        // is refused, as the standby test shows.
        b.Post(set: new() { ["txtNotes"] = notes, ["btSaveSP"] = "提交" });
    }


    /// <summary>
    /// Only backslashes and double quotes are escaped, which is enough for the decoded record text
    /// sent in Values.
    /// </summary>
    static string JsonString(string s) => "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";

    [Fact]
    public void A_user_starts_an_instance_from_the_flow_list_with_its_form_and_attachments()
    {
        string flow = Flow("请假5a", "a5s1", "a5s2");
        site.Sql($"insert into WorkFlowGroup(Name) values('人事5a')");
        string group = site.Scalar("select max(Id) from WorkFlowGroup");
        site.Sql($"insert into WorkFlowGroup_Info(WorkFlowGroupId, WorkFlowViewXMLId) values({group}, {flow})");

        var b = new Browser(site);
        b.Get("/FlowPage/Index.aspx?Account=请假5ac");
        // The tree node is present before a group is chosen.
        Assert.Contains("data-id=\"xnode-12\"", b.Html);
        // Clicking the group's node narrows the list to the one flow linked by WorkFlowGroup_Info.
        b.Post("NodeClick", args: [group]);
        Assert.Single(Regex.Matches(b.Html, "class=\"x-rec\""));
        Assert.Contains("请假5a", b.Html);

        string other = Flow("病假5a");
        // The second session chooses 病假5a as a5s1, yet the assertions below still show this
        // session's 请假5a.
        b = OpenCreatePage(flow, "请假5ac", "a5s1", () => OpenCreatePage(other, "a5s1"));
        Assert.Equal("请假5ac-请假5a", b.Fields["TitleInfo"]);
        Assert.Contains($"GetDoc.aspx?WorkFlowViewXMLId={flow}", b.Html);
        b.Post(set: new() { ["btUpLoad"] = "上传" }, upload: ("fupFilePath", "note.txt", Encoding.UTF8.GetBytes("说明内容")));
        string file = b.Fields["FileUploadInfo"];
        // The stored attachment name is the original name with a time part inserted, followed by
        // ↑.
        Assert.Matches(@"^note\(时间.*\)\.txt↑$", file);

        Assert.Contains("保存成功", Save(b, "开始", Doc, "请批准三天"));
        string order = Order("请假5ac");
        // One concatenated scalar checks the flow, title, notes, attachments, state and creator of
        // the saved row together.
        Assert.Equal($"{flow}|请假5ac-请假5a|请批准三天|{file}|开始|请假5ac", site.Scalar($"select cast(WorkFlowViewXMLId as nvarchar(10)) + '|' + TitleInfo + '|' + Notes + '|' + FileUploadInfo + '|' + State + '|' + UserId from User_WorkFlow_View where User_WorkFlow_Order_ID='{order}'"));
        string id = site.Scalar($"select Id from User_WorkFlow_View where User_WorkFlow_Order_ID='{order}'");
        Assert.Equal(Doc, b.GetBytes("/FlowPage/GetUser_Cerate_WorkFlowNew.aspx?UpdateId=" + id));
        Assert.Contains(order, MyList("请假5ac").Html);
    }

    [Fact]
    public void The_create_page_refuses_forbidden_attachments_and_saving_without_the_form()
    {
        string flow = Flow("加班5j", "j5s1");
        var b = OpenCreatePage(flow, "加班5jc");
        b.Post(set: new() { ["btUpLoad"] = "上传" }, upload: ("fupFilePath", "setup.exe", [1]));
        Assert.Contains("不允许包含exe", b.Html);
        Assert.Equal("", b.Fields["FileUploadInfo"]);

        b.Post(set: new() { ["btUpLoad"] = "上传" }, upload: ("fupFilePath", "a.txt", [1]));
        // FileUploadInfo without its ↑ is the file name under the site's UpLoadFile folder.
        string file = Path.Combine(site.RunDir, "site/FlowPage/UpLoadFile", b.Fields["FileUploadInfo"].TrimEnd('↑'));
        Assert.True(File.Exists(file));
        // The image delete button is posted with click coordinates, and it removes both the file
        // and the field value.
        b.Post(set: new() { ["ibtDelete.x"] = "1", ["ibtDelete.y"] = "1" });
        Assert.False(File.Exists(file));
        Assert.Equal("", b.Fields["FileUploadInfo"]);
        Assert.DoesNotContain("ddlFilesView", b.Html);

        Assert.Contains("请选择填写好的表单文件", Save(b, "开始", []));
        // A refused save leaves no instance row.
        Assert.Equal("0", site.Scalar("select count(*) from User_WorkFlow_View where UserId='加班5jc'"));
    }

    [Fact]
    public void My_workflows_lists_edits_starts_and_deletes_an_unstarted_instance()
    {
        string flow = Flow("报销5b", "b5s1", "b5s2");
        // The draft is saved as 暂存 and the other as 开始; neither has signers until Start.
        string draft = Create(flow, "报销5bc", "暂存"), started = Create(flow, "报销5bc");
        string draftId = site.Scalar($"select Id from User_WorkFlow_View where User_WorkFlow_Order_ID='{draft}'");

        var b = MyList("报销5bc");
        // The 暂存 node filters the list down to drafts only.
        b.Post("NodeClick", args: ["暂存"]);
        Assert.Contains(draft, b.Html);
        Assert.DoesNotContain(started, b.Html);

        b.Post("GridPanel2:Command", extraParams: $"{{\"Id\":\"{draftId}\",\"User_WorkFlow_Order_ID1\":\"{draft}\",\"command\":\"EditWorkFlow\"}}");
        var edit = new Browser(site);
        edit.LogIn("b5s1");
        edit.Get(new Uri(b.Location, Browser.Frame(b.Html, "Window1")).ToString());
        // Another account opening the same edit window cannot save it.
        Assert.Contains("保存失败", Save(edit, "开始", [], "别人改的"));
        edit.LogIn("报销5bc");
        edit.Get(new Uri(b.Location, Browser.Frame(b.Html, "Window1")).ToString());
        Assert.Equal("报销5bc-报销5b", edit.Fields["TitleInfo"]);
        Assert.Contains("GetUser_Cerate_WorkFlowNew.aspx?UpdateId=" + draftId, edit.Html);
        // No new document is sent here, and the download two lines below still returns Doc.
        Assert.Contains("保存成功", Save(edit, "开始", [], "改为三天"));
        Assert.Equal("改为三天|开始", site.Scalar($"select Notes + '|' + State from User_WorkFlow_View where Id={draftId}"));
        Assert.Equal(Doc, edit.GetBytes("/FlowPage/GetUser_Cerate_WorkFlowNew.aspx?UpdateId=" + draftId));

        Assert.Contains("发起成功", Start("报销5bc", started, flow));
        Assert.Equal("b5s1,b5s2", Signers(started));

        b = MyList("报销5bc");
        b.Post("NodeClick", args: ["暂存"]);
        // Another account switches its own list node; the delete response below still shows this
        // session's 暂存 view, so started stays absent.
        MyList("报销5bo").Post("NodeClick", args: ["xnode-13"]);
        b.Post("Button1:Click", new() { ["CheckboxSelectionModel1"] = draft + "," + flow });
        Assert.Contains("删除成功", b.Message);
        Assert.DoesNotContain(started, b.Html);
        Assert.Equal("0", site.Scalar($"select count(*) from User_WorkFlow_View where User_WorkFlow_Order_ID='{draft}'"));
    }

    [Fact]
    public void Started_instances_cannot_be_started_again_edited_or_deleted()
    {
        // lonely has no steps and therefore no signers.
        string flow = Flow("出差5c", "c5s1"), lonely = Flow("无人5c");
        string order = Create(flow, "出差5cc"), unsigned = Create(lonely, "无人5cc");
        Assert.Contains("发起成功", Start("出差5cc", order, flow));

        // A second Start of the same instance is refused, and the final check shows it added no
        // signer row.
        Assert.Contains("不允许再次发起", Start("出差5cc", order, flow));
        Assert.Contains("您可能未设置签字人员", Start("无人5cc", unsigned, lonely));
        var b = MyList("出差5cc");
        // Posting with no row selected gives the selection message.
        b.Post("Button2:Click");
        Assert.Contains("请选择要发起的流程", b.Message);
        // Even with Id 0, the started order alone makes editing refused.
        b.Post("GridPanel2:Command", extraParams: $"{{\"Id\":\"0\",\"User_WorkFlow_Order_ID1\":\"{order}\",\"command\":\"EditWorkFlow\"}}");
        Assert.Contains("不允许修改", b.Message);
        b.Post("Button1:Click", new() { ["CheckboxSelectionModel1"] = order + "," + flow });
        Assert.Contains("不允许删除", b.Message);
        Assert.Equal("1", site.Scalar($"select count(*) from User_WorkFlow_View_Log where User_WorkFlow_Order_ID='{order}'"));
    }

    [Fact]
    public void The_first_approver_finds_it_under_todo_both_agree_and_the_creator_sees_it_ended()
    {
        string flow = Flow("采购5d", "d5s1", "d5s2");
        string order = Create(flow, "采购5dc");
        Start("采购5dc", order, flow);
        // Before step 1 is signed, the second step's signer has nothing to do.
        Assert.Contains("待办流程:0", Main("d5s2").Html);

        var sp = Approval("d5s1", order);
        Assert.Contains("采购5dc-采购5d", sp.Html);
        sp.Post(set: new() { ["btUpLoad"] = "上传" }, upload: ("fupFilePath", "quote.xls", Encoding.UTF8.GetBytes("报价")));
        Agree(sp, "同意采购");
        Assert.Contains("alert('保存成功！')", sp.Html);
        Assert.Contains("待办流程:0", Main("d5s1").Html);
        // The step's note and its attachment's stored name are written to the approval log.
        Assert.Matches(@"^同意采购\|quote\(时间.*\)\.xls$", site.Scalar($"select SpNote + '|' + UpLoadFiles from User_WorkFlow_View_SPLog where User_WorkFlow_Order_ID='{order}'"));

        sp = Approval("d5s2", order);
        Assert.Contains("同意采购", sp.Html);
        Agree(sp);
        // After the last step agrees, the order leaves that signer's approval list.
        Assert.DoesNotContain(order, new Browser(site).Get("/FlowPage/WorkFlow_SPPage/WorkFlow_SPList.aspx?Account=d5s2"));

        var mine = MyList("采购5dc");
        mine.Post("NodeClick", args: ["结束"]);
        Assert.Contains(order, mine.Html);
        Assert.Equal("结束", site.Scalar($"select State from User_WorkFlow_View where User_WorkFlow_Order_ID='{order}'"));

        // An instance saved from the HTML-form page has no title; its number opens it.
        var form = new Browser(site);
        // An instance saved from this page gets no title, so the tests reach it by its number.
        form.Get($"/FlowPage/User_Cerate_WorkFlow.aspx?Account=采购5dc&TitleInfo=x&id={flow}");
        form.Post(set: new() { ["FCKeditor1"] = "<p>物品：笔</p>", ["rbtState"] = "开始", ["btSave"] = "保存" });
        string untitled = Order("采购5dc");
        Assert.Contains("发起成功", Start("采购5dc", untitled, flow));
        Agree(Approval("d5s1", untitled));
        Assert.Equal("d5s1", site.Scalar($"select UserId from User_WorkFlow_View_SPLog where User_WorkFlow_Order_ID='{untitled}'"));
    }

    [Fact]
    public void An_approver_refuses_to_save_without_a_choice_and_a_standby_signer_closes_the_step()
    {
        // Step 1 has the signer e5s1 and the standby signer e5b1.
        string flow = Flow("用章5e", "e5s1 e5b1*", "e5s2");
        string order = Create(flow, "用章5ec");
        Start("用章5ec", order, flow);
        Assert.Contains("待办流程:1", Main("e5s1").Html);

        var sp = Approval("e5b1", order);
        // Submitting without choosing 同意 or another option is refused.
        sp.Post(set: new() { ["btSaveSP"] = "提交" });
        Assert.Contains("请选择一个类别", sp.Html);
        sp.Post(set: new() { ["btUpLoad"] = "上传" }, upload: ("fupFilePath", "run.exe", [1]));
        Assert.Contains("不允许包含exe", sp.Html);
        Agree(sp);

        // Once the standby signer agrees, the step is closed for e5s1 too and moves to step 2.
        Assert.Contains("待办流程:0", Main("e5s1").Html);
        Assert.Contains("待办流程:1", Main("e5s2").Html);
    }

    [Fact]
    public void A_branch_choice_decides_the_signers_when_starting()
    {
        // flow has a plain first step and two branch steps, while plain has none.
        string flow = Flow("付款5f", "f5s1", "大额=f5big", "小额=f5small"), plain = Flow("付款5p", "p5s1");
        string other = Create(flow, "付款5fc"), order = Create(flow, "付款5fc"), first = Create(plain, "付款5fc");
        var b = MyList("付款5fc");
        // Three instances are started in one post, one of them with branches.
        b.Post("Button2:Click", select: ("CheckboxSelectionModel1", [first + "," + plain, other + "," + flow, order + "," + flow]));
        Assert.Contains("有分支条件，需要单独设置", b.Message);
        // Even the branch-free instance stays unstarted, because the batch stops on the branch
        // flow.
        Assert.Equal("", Signers(first));
        b.Post("Button2:Click", new() { ["CheckboxSelectionModel1"] = order + "," + flow });
        Assert.Contains("<option value=\"大额\">", b.Html);
        // Choosing 大额 keeps only that branch step, so f5small is left out of the signers.
        b.Post("Button3:Click", new() { ["cbXY"] = "大额" });
        Assert.Contains("发起成功", b.Message);
        Assert.Equal("f5s1,f5big", Signers(order));
    }

    [Fact]
    public void A_consultation_reaches_the_creator_and_an_earlier_signer()
    {
        string flow = Flow("合同5g", "g5s1", "g5s2");
        string order = Create(flow, "合同5gc");
        Start("合同5gc", order, flow);
        Agree(Approval("g5s1", order));

        var sp = Approval("g5s2", order);
        // Only the earlier signer g5s1 appears as a consultation target alongside the creator.
        Assert.Contains("<option value=\"g5s1\">g5s1名</option>", sp.Html);
        // 发起人 sends the consultation to the creator.
        sp.Post(set: new() { ["ddlGTDX"] = "发起人", ["txtGTNotes"] = "请补充合同金额", ["btSaveGT"] = "发送" });
        sp.Post(set: new() { ["ddlGTDX"] = "g5s1", ["txtGTNotes"] = "请确认付款条件", ["btSaveGT"] = "发送" });
        Assert.Contains("请确认付款条件", sp.Html);

        // Each recipient's counter shows one message, and LinkButton2 lists its note and the
        // instance title.
        foreach (var (acc, note) in new[] { ("合同5gc", "请补充合同金额"), ("g5s1", "请确认付款条件") })
        {
            var main = Main(acc);
            Assert.Contains("沟通信息:1", main.Html);
            main.Post("LinkButton2:Click");
            Assert.Contains(note, main.Html);
            Assert.Contains("合同5gc-合同5g", main.Html);
        }
    }

    [Fact]
    public void An_instance_is_viewed_printed_and_its_document_and_attachments_download()
    {
        string flow = Flow("培训5h", "h5s1", "h5s2");
        string order = Create(flow, "培训5hc", "开始", "plan.txt");
        // The notes are set to markup directly in the database so the view and print pages can be
        // checked for escaping.
        site.Sql($"update User_WorkFlow_View set Notes='<b>三天</b>' where User_WorkFlow_Order_ID='{order}'");
        Start("培训5hc", order, flow);
        var sp = Approval("h5s1", order);
        // Three uploads by the first signer, whose order later picks out ok.txt as the first and
        // a2.txt as the third approval download.
        foreach (var (file, text) in new[] { ("ok.txt", "批复"), ("a1.txt", "附一"), ("a2.txt", "附二") })
            sp.Post(set: new() { ["btUpLoad"] = "上传" }, upload: ("fupFilePath", file, Encoding.UTF8.GetBytes(text)));
        Agree(sp);
        Agree(Approval("h5s2", order));

        var b = MyList("培训5hc");
        // The LookWorkFlow command opens the read-only view in Window2.
        b.Post("GridPanel2:Command", extraParams: $"{{\"Id\":\"0\",\"User_WorkFlow_Order_ID1\":\"{order}\",\"command\":\"LookWorkFlow\"}}");
        b.Get(new Uri(b.Location, Browser.Frame(b.Html, "Window2")).ToString());
        Assert.Contains("培训5hc-培训5h", b.Html);
        Assert.Contains("h5s1名", b.Html);
        Assert.Equal(Doc, b.GetBytes("/FlowPage/WorkFlow_SPPage/GetSPIsNoInfomation.aspx?User_WorkFlow_Order_ID=" + order));
        b.Post(set: new() { ["__EVENTTARGET"] = "LinkButton3" });
        Assert.Contains($"openwindow2('PrintInfo.aspx?Number={order}'", b.Html);

        // The first approval-file postback target is taken from the read-only view and later
        // posted on SPIsYes.
        string approval = Regex.Match(b.Html, @"__doPostBack\(&#39;(grvSPList[^&]*)&#39;").Groups[1].Value;
        // The DataList link returns the creator's attachment body, which is name plus 内容.
        Assert.Equal("plan.txt内容", b.Post(set: new() { ["__EVENTTARGET"] = "DataList1$ctl00$LinkButton1" }));
        b.Get("/FlowPage/WorkFlow_SPPage/SPIsYes.aspx?Account=培训5hc&User_WorkFlow_Order_ID=" + order);
        Assert.Single(Regex.Matches(b.Html, @"a2\(时间"));
        Assert.Contains("&lt;b&gt;三天&lt;/b&gt;", b.Html);
        // The third target on SPIsYes is a2.txt, which is why the expected body is 附二.
        string third = Regex.Matches(b.Html, @"__doPostBack\(&#39;(grvSPList[^&]*)&#39;")[2].Groups[1].Value;
        Assert.Equal("批复", b.Post(set: new() { ["__EVENTTARGET"] = approval }));
        // The previous post returned file bytes, not the page, so the page is loaded again before
        // posting the next target.
        b.Get("/FlowPage/WorkFlow_SPPage/SPIsYes.aspx?Account=培训5hc&User_WorkFlow_Order_ID=" + order);
        Assert.Equal("附二", b.Post(set: new() { ["__EVENTTARGET"] = third }));

        var print = new Browser(site);
        print.Get("/FlowPage/WorkFlow_SPPage/PrintInfo.aspx?Number=" + order);
        Assert.Contains("培训5hc-培训5h", print.Html);
        Assert.Contains("h5s1名", print.Html);
        Assert.Matches(@"plan\(时间", print.Html);
        Assert.Single(Regex.Matches(print.Html, @"a2\(时间"));
        Assert.Contains("&lt;b&gt;三天&lt;/b&gt;", print.Html);
        // An order number containing markup is echoed back escaped.
        print.Get("/FlowPage/WorkFlow_SPPage/PrintInfo.aspx?Number=" + Uri.EscapeDataString("<b>号</b>"));
        Assert.Contains("&lt;b&gt;号&lt;/b&gt;", print.Html);
        Assert.Equal(Doc, print.GetBytes("/FlowPage/WorkFlow_SPPage/GetPrintCenter.aspx?User_WorkFlow_Order_ID=" + order));
    }

    [Fact]
    public void The_html_form_page_saves_an_instance_with_its_state()
    {
        string flow = Flow("领用5i", "i5s1");
        site.Sql($"insert into WorkFlow_TheFrom(WorkFlowViewXMLId, TheFrom) values({flow}, '<p>物品：____</p>')");
        var b = new Browser(site);
        b.Get("/FlowPage/User_Cerate_WorkFlow.aspx?Account=领用5ic&TitleInfo=x");
        // Without an id the page answers 非法获取.
        Assert.Contains("非法获取", b.Html);

        // TitleInfo is 领用 URL-encoded.
        b.Get($"/FlowPage/User_Cerate_WorkFlow.aspx?Account=领用5ic&TitleInfo=%E9%A2%86%E7%94%A8&id={flow}");
        // The editor is prefilled from the WorkFlow_TheFrom row.
        Assert.Equal("<p>物品：____</p>", b.Fields["FCKeditor1"].Trim());
        // A separate session opens the page with id=0 between this session's load and its posts,
        // and the save below still lands on flow.
        new Browser(site).Get("/FlowPage/User_Cerate_WorkFlow.aspx?Account=i5s1&TitleInfo=x&id=0");
        b.Post(set: new() { ["btUpLoad"] = "上传" }, upload: ("fupFilePath", "run.aspx", [1]));
        Assert.Contains("不允许包含", b.Html);
        b.Post(set: new() { ["btUpLoad"] = "上传" }, upload: ("fupFilePath", "list.txt", [1]));
        b.Post(set: new() { ["FCKeditor1"] = "<p>物品：笔</p>", ["rbtState"] = "暂存", ["txtNotes"] = "急用", ["btSave"] = "保存" });
        Assert.Contains("保存成功", b.Html);
        // Names saved from this page carry 上传时间, and the row keeps the chosen 暂存 state.
        Assert.Matches(@"^急用\|list\(上传时间.*\)\.txt↑\|暂存$", site.Scalar("select Notes + '|' + FileUploadInfo + '|' + State from User_WorkFlow_View where UserId='领用5ic' and WorkFlowViewXMLId=" + flow));
    }
}
