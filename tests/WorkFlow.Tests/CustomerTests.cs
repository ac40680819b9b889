/*
 * Drives the customer and contact pages through Browser objects against the shared Site and checks
 * three things: page messages, form fields and rendered HTML, with Site.Scalar and Site.Sql
 * reading and writing the database directly. The constructor seeds two users and two FL rows,
 * guarded by whether crm6 already exists. Tests usually open a list page, fire a button or grid
 * command, then read the iframe URL the answer placed in the HTML with Frame and open it in a
 * fresh Browser. Export turns the SpreadsheetML answer of an export post into string rows whose
 * first row is the header. Import tests build workbooks from the downloaded template with
 * Xls.Fill.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace WorkFlow.Tests;

// The customer shell (TheCustomer.aspx) and its 客户 and 联系人 tabs, the lookup lists (SysManger/FL.aspx), Excel export and import.
[Collection("site")]
public class CustomerTests
{
    /// <summary>
    /// The collection fixture: every test class marked [Collection("site")] receives the same Site
    /// instance, so rows written here stay visible to the other tests in the collection.
    /// </summary>
    readonly Site site;

    public CustomerTests(Site site)
    {
        this.site = site;
        // xUnit constructs this class once per test, so without this check every test would add
        // another crm6 and another pair of FL rows. Name-based lookups such as select Id from FL
        // where FLName='六号来源' rely on a single match.
        if (site.Scalar("select count(*) from UserInfo where LoginAccount='crm6'") == "0")
        {
            // crm6b is the colleague that the sharing tests pick. Both accounts are marked '是' in
            // state, like the other active users the pages list.
            site.Sql("insert into UserInfo(LoginAccount, Name, DepartmentId, Postion, state) values('crm6', '客户六', 1, 1, '是')");
            site.Sql("insert into UserInfo(LoginAccount, Name, DepartmentId, Postion, state) values('crm6b', '客户六乙', 1, 1, '是')");
            // These two FL names are written by name into the import spreadsheets, and the stored
            // ids are compared against them later.
            site.Sql("insert into FL(FLName, FLType) values('六号来源', '客户来源')");
            site.Sql("insert into FL(FLName, FLType) values('六号支付', '支付方式')");
        }
    }

    /// <summary>
    /// Each call makes a new Browser, so a window page opened this way has its own form state apart
    /// from the list that produced its URL.
    /// </summary>
    Browser Open(string path)
    {
        var b = new Browser(site);
        b.Get(path);
        return b;
    }

    /// <summary>
    /// Builds the extraParams JSON for a grid command; for example, Cmd("Edit", "42") gives
    /// {"command":"Edit","Id":"42"}. Nothing is escaped, so the values must be plain ids and
    /// command names.
    /// </summary>
    static string Cmd(string command, string id) => "{\"command\":\"" + command + "\",\"Id\":\"" + id + "\"}";

    /// <summary>
    /// Takes the first src attribute pointing under /CRMManger/ that starts with page, then
    /// HTML-decodes it, so src="/CRMManger/AddLXJL.aspx?Account=crm6&amp;amp;KHMCId=7" yields
    /// /CRMManger/AddLXJL.aspx?Account=crm6&amp;KHMCId=7. With no match, Groups[1].Value is the
    /// empty string.
    /// </summary>
    static string Frame(Browser b, string page) => WebUtility.HtmlDecode(Regex.Match(b.Html, "src=\"(/CRMManger/" + page + "[^\"]*)\"").Groups[1].Value);

    /// <summary>
    /// Uses max(Id), so the newest matching row wins when earlier tests or runs left rows with the
    /// same name.
    /// </summary>
    string Id(string table, string where) => site.Scalar($"select max(Id) from {table} where {where}");

    // Export posts the grid's rows as JSON in GridData; the answer is an Excel 2003 XML workbook.
    static List<string[]> Export(HttpResponseMessage r)
    {
        // Checks the content type first, so a normal page sent back instead of a workbook fails
        // here, not as an XML parse error.
        Assert.Equal("application/vnd.ms-excel", r.Content.Headers.ContentType.MediaType);
        XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
        // Any leading U+FEFF is removed so that the string handed to XDocument.Parse begins with
        // the XML declaration.
        var xml = XDocument.Parse(r.Content.ReadAsStringAsync().Result.TrimStart('\uFEFF'));
        // Each ss:Row becomes an array of its ss:Cell texts in document order. Callers find
        // columns by looking up the header text in rows[0].
        return xml.Root.Descendants(ss + "Row").Select(row => row.Elements(ss + "Cell").Select(c => c.Value).ToArray()).ToList();
    }

    [Fact]
    public void The_customer_window_opens_the_shell_whose_tabs_carry_the_account()
    {
        var b = Open("/Login.aspx");
        b.Post("LoginPage", new() { ["txtAccount"] = "admin", ["txtPSW"] = "111" });
        // After an admin login, the main page must point the customer window at TheCustomer.aspx
        // and carry the account in the query string.
        Assert.Contains("data-src=\"/CRMManger/TheCustomer.aspx?Account=admin\"", b.Html);

        b.Get("/CRMManger/TheCustomer.aspx?Account=admin");
        foreach (var tab in new[] { "AddCustomer", "LXR", "LXJL", "KHGH", "GHRWJH", "RW", "JNR", "SysManger/FL" })
            Assert.Contains("data-id=\"" + tab + "\"", b.Html);
        // The tree builds each tab URL as node id + '.aspx' + location.search, so the Account
        // parameter reaches every tab. The assertion matches the HTML-encoded script.
        Assert.Contains("node.id + &#39;.aspx&#39; + location.search", b.Html);
        Assert.Contains("addTab(Ext.getCmp('TabPanel1'), 'AddCustomer', 'AddCustomer.aspx' + location.search, '客户');", b.Html);

        b.Get("/CRMManger/AddCustomer.aspx?Account=admin");
        // The list page keeps the account from the query in the hidAccount field.
        Assert.Equal("admin", b.Fields["hidAccount"]);
        Assert.Contains("我的客户", b.Html);
    }

    [Fact]
    public void Lookup_values_are_listed_added_renamed_and_deleted()
    {
        var b = Open("/CRMManger/SysManger/FL.aspx");
        // Adding before a category is chosen must be refused. NodeClick with the FLType text then
        // selects the category.
        b.Post("Button1:Click", new() { ["txtFLName"] = "六号热度" });
        Assert.Contains("请先选择一个分类", b.Message);
        b.Post("NodeClick", args: new[] { "热度" });
        // A name made only of whitespace counts as empty.
        b.Post("Button1:Click", new() { ["txtFLName"] = " " });
        Assert.Contains("内容不能为空", b.Message);
        b.Post("Button1:Click", new() { ["txtFLName"] = "六号热度" });
        Assert.Contains("保存成功", b.Message);
        Assert.Contains(">六号热度<", b.Html);
        // A second add of the same name within the same FLType is refused as '已存在'.
        b.Post("Button1:Click", new() { ["txtFLName"] = "六号热度" });
        Assert.Contains("已存在", b.Message);

        string id = Id("FL", "FLName='六号热度' and FLType='热度'");
        b.Post("grvXXView:Command", extraParams: "{\"Id\":\"" + id + "\",\"FLName\":\"六号热度\"}");
        Assert.Equal(id, b.Fields["UpdateId"]);
        Assert.Equal("六号热度", b.Fields["txtFLName"]);
        b.Post("Button1:Click", new() { ["txtFLName"] = "六号很热" });
        Assert.Contains("保存成功", b.Message);
        Assert.Equal("六号很热", site.Scalar($"select FLName from FL where Id={id}"));

        // Deleting with no checked row is refused. The second post checks the row through
        // CheckboxSelectionModel1.
        b.Post("btDelete:Click");
        Assert.Contains("请先选择要删除的数据", b.Message);
        b.Post("btDelete:Click", new() { ["CheckboxSelectionModel1"] = id });
        Assert.Contains("删除成功", b.Message);
        Assert.DoesNotContain("六号很热", b.Html);
    }

    [Fact]
    public void A_lookup_value_in_use_is_not_deleted()
    {
        site.Sql("insert into FL(FLName, FLType) values('六号级别', '客户级别')");
        string id = Id("FL", "FLName='六号级别'");
        // KHJB stores the FL id as text, which is how a customer references the level that the
        // delete must protect.
        site.Sql($"insert into Customer(KHMC, KHJB, FZR) values('六号在用', '{id}', 'crm6')");
        var b = Open("/CRMManger/SysManger/FL.aspx");
        b.Post("NodeClick", args: new[] { "客户级别" });
        b.Post("btDelete:Click", new() { ["CheckboxSelectionModel1"] = id });
        Assert.Contains("已有在客户列表中", b.Message);
        // The refused delete leaves the FL row in place, not just the message.
        Assert.Equal("1", site.Scalar($"select count(*) from FL where Id={id}"));
    }

    [Fact]
    public void Customers_are_added_checked_edited_and_searched()
    {
        var list = Open("/CRMManger/AddCustomer.aspx?Account=crm6");
        // Button4 puts the add page into an iframe. Frame reads that URL, and the form opens with
        // the list's account as the default person in charge (cbFZR).
        list.Post("Button4:Click");
        var add = Open(Frame(list, "AddCustomer_Add.aspx"));
        Assert.Equal("crm6", add.Fields["cbFZR"]);
        add.Post("Button3:Click", new() { ["KHMC"] = "" });
        Assert.Contains("客户名称不能为空", add.Message);

        // Choosing a country fills the province list; choosing a province then lists only its own
        // cities, so a city of another province is absent.
        add.Post("cbGJ:Select", new() { ["cbGJ"] = site.Scalar("select Id from GJ where Name='中国'") });
        Assert.Contains(">浙江省<", add.Html);
        add.Post("cbSF:Select", new() { ["cbSF"] = site.Scalar("select Id from GJ_SF where Name='浙江省'") });
        Assert.Contains(">杭州市<", add.Html);
        Assert.DoesNotContain(">深圳市<", add.Html);
        string city = site.Scalar("select Id from GJ_SF_SQ where Name='宁波市'");
        add.Post("Button3:Click", new() { ["KHMC"] = "六号客户", ["KHBH"] = "LH-1", ["DH"] = "0571-6", ["cbCS"] = city });
        Assert.Contains("保存成功", add.Message);
        // The saved page answers with script addressed to the parent's Window5, the iframe host on
        // the list page.
        Assert.Contains("parent.Ext.getCmp('Window5')", WebUtility.HtmlDecode(add.Html));

        // Window5Close makes the list reload its grid and hide the window; the Window5 field reads
        // "0" when hidden.
        list.Post("Window5Close");
        Assert.Contains(">六号客户<", list.Html);
        Assert.Contains(">宁波市<", list.Html);
        Assert.Equal("0", list.Fields["Window5"]);

        string id = Id("Customer", "KHMC='六号客户'");
        // The Edit command opens the same add page, filled from the row, including the stored city
        // id.
        list.Post("GridPanel1:Command", extraParams: Cmd("Edit", id));
        var edit = Open(Frame(list, "AddCustomer_Add.aspx"));
        Assert.Equal("六号客户", edit.Fields["KHMC"]);
        Assert.Equal(city, edit.Fields["cbCS"]);
        // Saving the unchanged record is refused as already existing. Changing DH lets the save
        // through and updates the same Id.
        edit.Post("Button3:Click");
        Assert.Contains("该客户信息已存在", edit.Message);
        edit.Post("Button3:Click", new() { ["DH"] = "0571-66" });
        Assert.Contains("保存成功", edit.Message);
        Assert.Equal("0571-66", site.Scalar($"select DH from Customer where Id={id}"));

        // ComboBox1 switches the search to the phone field, and Button3 then filters by txtDH.
        list.Post("ComboBox1:Select", new() { ["ComboBox1"] = "电话" });
        list.Post("Button3:Click", new() { ["txtDH"] = "0571-66" });
        Assert.Contains(">六号客户<", list.Html);
        list.Post("Button3:Click", new() { ["txtDH"] = "0000" });
        Assert.DoesNotContain(">六号客户<", list.Html);
        // txtDH is cleared first so that the phone filter does not narrow the CXMethod searches.
        // With the argument 六 the row stays; with Q it is dropped.
        list.Post("Button3:Click", new() { ["txtDH"] = "" });
        list.Post("CXMethod", args: new[] { "六" });
        Assert.Contains(">六号客户<", list.Html);
        list.Post("CXMethod", args: new[] { "Q" });
        Assert.DoesNotContain(">六号客户<", list.Html);
    }

    [Fact]
    public void A_customer_name_or_code_already_taken_is_refused()
    {
        site.Sql("insert into Customer(KHMC, KHBH, FZR) values('六号重名', 'LH-9', 'crm6')");
        var add = Open("/CRMManger/AddCustomer_Add.aspx?Account=crm6");
        // Button1 and Button2 only check the name and the code respectively. Button3 saves, but it
        // still refuses a taken code even when the name is new, and no row is written.
        add.Post("Button1:Click", new() { ["KHMC"] = "六号重名" });
        Assert.Contains("所输入的客户名称已存在", add.Message);
        add.Post("Button1:Click", new() { ["KHMC"] = "六号新名" });
        Assert.Contains("没有发现重复", add.Message);
        add.Post("Button2:Click", new() { ["KHBH"] = "LH-9" });
        Assert.Contains("所输入的客户编号已存在", add.Message);
        add.Post("Button3:Click", new() { ["KHMC"] = "六号新名", ["KHBH"] = "LH-9" });
        Assert.Contains("所输入的客户编号已存在", add.Message);
        Assert.Equal("0", site.Scalar("select count(*) from Customer where KHMC='六号新名'"));
    }

    [Fact]
    public void Customer_rows_open_a_contact_record_or_a_new_contact_for_that_customer()
    {
        site.Sql("insert into Customer(KHMC, FZR) values('六号往来', 'crm6')");
        string id = Id("Customer", "KHMC='六号往来'");
        var list = Open("/CRMManger/AddCustomer.aspx?Account=crm6");
        // CJLXJL only points the iframe at AddLXJL.aspx with the customer id in KHMCId. The exact
        // URL is asserted.
        list.Post("GridPanel1:Command", extraParams: Cmd("CJLXJL", id));
        Assert.Equal("/CRMManger/AddLXJL.aspx?Account=crm6&KHMCId=" + id, Frame(list, "AddLXJL.aspx"));
        list.Post("GridPanel1:Command", extraParams: Cmd("CJLXR", id));
        // CJLXR opens the contact form with the customer preselected, and the saved contact stores
        // that customer id in Customer_LXR.KHMC.
        var contact = Open(Frame(list, "LXR_Add.aspx"));
        Assert.Equal(id, contact.Fields["cbKHMC"]);
        contact.Post("Button3:Click", new() { ["XM"] = "六号往来人" });
        Assert.Contains("保存成功", contact.Message);
        Assert.Contains("parent.Ext.getCmp('WCJLXR')", WebUtility.HtmlDecode(contact.Html));
        Assert.Equal(id, site.Scalar("select KHMC from Customer_LXR where XM='六号往来人'"));
    }

    [Fact]
    public void Customers_are_shared_and_a_shared_customer_is_not_deleted()
    {
        // Customer_GX does not tell records of different kinds apart, so the id is kept clear of other tests' shared records.
        string id = "60601";
        site.Sql($"insert into Customer(Id, KHMC, FZR) values({id}, '六号共享', 'crm6')");
        var list = Open("/CRMManger/AddCustomer.aspx?Account=crm6");
        // Button34 with nothing checked is refused. With a customer checked, it shows Window1
        // listing the other users but not crm6 itself.
        list.Post("Button34:Click");
        Assert.Contains("请选择共享的客户", list.Message);
        list.Post("Button34:Click", new() { ["CheckboxSelectionModel2"] = id });
        Assert.Equal("1", list.Fields["Window1"]);
        Assert.Contains(">客户六乙<", list.Html);
        Assert.DoesNotContain("data-id=\"crm6\"", list.Html);
        // Button36 takes the checked customers from CheckboxSelectionModel2 and the chosen users
        // from CheckboxSelectionModel1. It writes one Customer_GX row with crm6 as CreateUser and
        // Type '客户'.
        list.Post("Button36:Click", new() { ["CheckboxSelectionModel2"] = id, ["CheckboxSelectionModel1"] = "crm6b" });
        Assert.Contains("保存成功", list.Message);
        Assert.Equal("1", site.Scalar($"select count(*) from Customer_GX where CustomerId='{id}' and GXR='crm6b' and CreateUser='crm6' and Type='客户'"));

        var colleague = Open("/CRMManger/AddCustomer.aspx?Account=crm6b");
        // A colleague sees shared customers only on tab 1, which is loaded by the TabChange event.
        colleague.Post("TabPanel1:TabChange", new() { ["TabPanel1"] = "1" });
        Assert.Contains(">六号共享<", colleague.Html);

        // The delete is refused while a share exists. After Button35 removes the share, the same
        // delete succeeds and the row is gone.
        list.Post("btDelete:Click", new() { ["CheckboxSelectionModel2"] = id });
        Assert.Contains("删除失败", list.Message);
        list.Post("Button35:Click", new() { ["CheckboxSelectionModel2"] = id });
        Assert.Contains("取消共享成功", list.Message);
        list.Post("btDelete:Click", new() { ["CheckboxSelectionModel2"] = id });
        Assert.Contains("删除成功", list.Message);
        Assert.Equal("0", site.Scalar($"select count(*) from Customer where Id={id}"));
    }

    [Fact]
    public void Customers_export_to_a_spreadsheet()
    {
        // The name contains <, & and >, so the export must escape them or Export's XML parse
        // fails. Single also requires exactly one row with that text.
        site.Sql("insert into Customer(KHMC, DH, FZR) values('六号导出<&>', '020-6', 'crm6')");
        var list = Open("/CRMManger/AddCustomer.aspx?Account=crm6");
        // The post mimics the page script: __EVENTTARGET names Button1, and GridData carries the
        // grid's records as read from the HTML by Browser.Records.
        var rows = Export(list.Send(set: new() { ["__EVENTTARGET"] = "Button1", ["GridData"] = Browser.Records(list.Html, "GridPanel1") }));
        Assert.Contains("客户名称", rows[0]);
        Assert.Contains("电话", rows[0]);
        var row = rows.Single(r => r.Contains("六号导出<&>"));
        // The phone column is located through the header row, not by a fixed position.
        Assert.Equal("020-6", row[Array.IndexOf(rows[0], "电话")]);
    }

    [Fact]
    public void Customers_are_imported_from_the_filled_in_template()
    {
        var list = Open("/CRMManger/AddCustomer.aspx?Account=crm6");
        var template = list.Download("Button32:Click");
        // The downloaded template must equal, byte for byte, the Customer.xls file kept under the
        // site's DRMBFile folder.
        Assert.Equal(File.ReadAllBytes(Path.Combine(Site.Root, "001_WorkFlow", "src", "CRMManger", "DRMBFile", "Customer.xls")), template);

        list.Post("Button33:Click");
        Assert.Equal("1", list.Fields["Window2"]);
        // A file is refused when its name does not end as an Excel file, whatever its content. The
        // bare template has no data rows, so it is reported as empty.
        list.Post("Button2:Click", upload: ("FileUploadField1", "customers.txt", Encoding.UTF8.GetBytes("x")));
        Assert.Contains("只能导入Excel格式的文件", list.Message);
        list.Post("Button2:Click", upload: ("FileUploadField1", "Customer.xls", template));
        Assert.Contains("没有数据", list.Message);
        var header = Xls.Header(template);
        var xls = Xls.Fill(template,
            new[] { "六号导入甲", "LD-001", "www.a6.com", "", "", "六号来源", "", "", "", "", "", "客户六", "", "", "", "", "", "王六", "13600000006", "020-6666", "", "", "", "a6@x.com", "中国", "广东省", "深圳市", "深南路6号", "518006", "六号支付", "导入" },
            new[] { "六号导入乙", "LD-002", "", "", "", "", "", "", "", "", "", "客户六", "", "", "", "", "", "", "", "", "", "", "", "", "中国", "浙江省", "杭州市", "", "", "", "" });
        Assert.Equal(31, header.Length);
        Assert.Equal(new[] { "客户名称", "客户编号", "负责人", "国家", "省份", "市区", "支付方式", "备注" }, new[] { 0, 1, 11, 24, 25, 26, 29, 30 }.Select(i => header[i]));
        list.Post("Button2:Click", upload: ("FileUploadField1", "customers.xls", xls));
        Assert.Contains("导入成功", list.Message);
        Assert.Contains(">六号导入甲<", list.Html);
        Assert.Contains(">六号导入乙<", list.Html);

        // Returns the FL id of a name. The import stores ids for source and payment, and it stores
        // the account crm6 where the sheet gave the display name 客户六.
        string fl(string name) => site.Scalar($"select Id from FL where FLName='{name}'");
        Assert.Equal($"LD-001|www.a6.com|{fl("六号来源")}|crm6|王六|13600000006|020-6666|a6@x.com|深南路6号|518006|{fl("六号支付")}|导入",
            site.Scalar("select KHBH+'|'+WZ+'|'+KHLY+'|'+FZR+'|'+SYLXR+'|'+SJ+'|'+DH+'|'+Email+'|'+DZ+'|'+YX+'|'+ZFFS+'|'+BZ from Customer where KHMC='六号导入甲'"));
        // The city is stored as the GJ_SF_SQ id that matches the city name in the sheet.
        Assert.Equal(site.Scalar("select Id from GJ_SF_SQ where Name='深圳市'"), site.Scalar("select CS from Customer where KHMC='六号导入甲'"));

        // Importing the same file again fails and adds no second 六号导入乙.
        list.Post("Button2:Click", upload: ("FileUploadField1", "customers.xls", xls));
        Assert.Contains("导入失败", list.Message);
        Assert.Equal("1", site.Scalar("select count(*) from Customer where KHMC='六号导入乙'"));
    }

    [Fact]
    public void Contacts_are_added_edited_viewed_and_searched()
    {
        site.Sql("insert into Customer(KHMC, FZR) values('六号联系客户', 'crm6')");
        string kh = Id("Customer", "KHMC='六号联系客户'");
        var list = Open("/CRMManger/LXR.aspx?Account=crm6");
        list.Post("Button4:Click");
        var add = Open(Frame(list, "LXR_Add.aspx"));
        Assert.Equal("crm6", add.Fields["cbFZR"]);
        // An empty name is refused first, then a missing customer.
        add.Post("Button3:Click", new() { ["XM"] = "" });
        Assert.Contains("姓名不能为空", add.Message);
        add.Post("Button3:Click", new() { ["XM"] = "六号甲" });
        Assert.Contains("请选择一个客户名称", add.Message);
        var fields = new Dictionary<string, string> { ["XM"] = "六号甲", ["CH"] = "2", ["cbKHMC"] = kh, ["SJ"] = "1386", ["SYLXR"] = "0", ["cbKHLY"] = site.Scalar("select Id from FL where FLName='六号来源'") };
        add.Post("Button3:Click", fields);
        Assert.Contains("保存成功", add.Message);
        add.Post("Button3:Click", fields);
        Assert.Contains("该联系人信息已存在", add.Message);

        list.Post("Window5Close");
        Assert.Contains(">六号甲<", list.Html);
        Assert.Contains(">六号联系客户<", list.Html);
        string id = Id("Customer_LXR", "XM='六号甲'");
        Assert.Equal("女士|是|crm6", site.Scalar($"select CH+'|'+SYLXR+'|'+FZR from Customer_LXR where Id={id}"));
        // The grid renders a LookContacts.aspx link for each row.
        Assert.Contains("LookContacts.aspx?Id=", list.Html);

        list.Post("GridPanel1:Command", extraParams: Cmd("Edit", id));
        var edit = Open(Frame(list, "LXR_Add.aspx"));
        Assert.Equal("2", edit.Fields["CH"]);
        edit.Post("Button3:Click", new() { ["ZWBM"] = "六号经理" });
        Assert.Contains("保存成功", edit.Message);
        // A contact-record row is given the same Id as the contact. The CJLXJL command must treat
        // its Id as a contact id, so the new record gets KH and LXR from the contact, and this
        // decoy row keeps its ZT.
        site.Sql($"insert into Customer_LXJL(Id, KH, ZT) values({id}, '0', '六号旧记录')");
        list.Post("GridPanel1:Command", extraParams: Cmd("CJLXJL", id));
        var record = Open(Frame(list, "AddLXJL.aspx"));
        Assert.Equal(kh + "|" + id, record.Fields["KH"] + "|" + record.Fields["LXR"]);
        record.Post("Button3:Click", new() { ["ZT"] = "六号新记录", ["LXSJ"] = "2024-06-06" });
        Assert.Contains("保存成功", record.Message);
        // count(*) is cast to text so it can be joined with '|' into the single string compared.
        Assert.Equal("1|六号旧记录", site.Scalar($"select cast(count(*) as nvarchar(9)) from Customer_LXJL where ZT='六号新记录' and KH='{kh}' and LXR='{id}'") + "|" + site.Scalar($"select ZT from Customer_LXJL where Id={id}"));

        var look = Open("/CRMManger/LookContacts.aspx?Id=" + id);
        Assert.Equal("六号经理", look.Fields["ZWBM"]);
        Assert.Equal(kh, look.Fields["cbKHMC"]);
        // Without an Id, the view page answers with script that closes its window.
        Assert.Contains("window.close()", Open("/CRMManger/LookContacts.aspx").Html);

        list.Post("Button3:Click", new() { ["txtXM"] = "六号甲" });
        Assert.Contains(">六号甲<", list.Html);
        // txtXM is cleared so that only the non-matching phone filter applies, and the row
        // disappears.
        list.Post("Button3:Click", new() { ["txtXM"] = "", ["txtSJ"] = "0000" });
        Assert.DoesNotContain(">六号甲<", list.Html);
    }

    [Fact]
    public void Contacts_are_shared_and_a_shared_contact_is_not_deleted()
    {
        // The fixed id is distinct from 60601, which is used by the customer sharing test.
        string id = "60602";
        site.Sql($"insert into Customer_LXR(Id, XM, KHMC, FZR) values({id}, '六号共享人', '0', 'crm6')");
        var list = Open("/CRMManger/LXR.aspx?Account=crm6");
        // Button34 must open the sharing window before Button36. With no user checked, Button36 is
        // refused.
        list.Post("Button34:Click", new() { ["CheckboxSelectionModel2"] = id });
        list.Post("Button36:Click", new() { ["CheckboxSelectionModel2"] = id });
        Assert.Contains("请选择共享人员", list.Message);
        list.Post("Button36:Click", new() { ["CheckboxSelectionModel2"] = id, ["CheckboxSelectionModel1"] = "crm6b" });
        Assert.Contains("保存成功", list.Message);

        var colleague = Open("/CRMManger/LXR.aspx?Account=crm6b");
        colleague.Post("TabPanel1:TabChange", new() { ["TabPanel1"] = "1" });
        Assert.Contains(">六号共享人<", colleague.Html);

        list.Post("btDelete:Click", new() { ["CheckboxSelectionModel2"] = id });
        Assert.Contains("删除失败", list.Message);
        list.Post("Button35:Click", new() { ["CheckboxSelectionModel2"] = id });
        Assert.Contains("取消共享成功", list.Message);
        list.Post("btDelete:Click", new() { ["CheckboxSelectionModel2"] = id });
        Assert.Contains("删除成功", list.Message);
    }

    [Fact]
    public void Contacts_export_and_import_through_the_template()
    {
        // The customer is created if the contact test has not already made it, so this test works
        // in any order.
        if (site.Scalar("select count(*) from Customer where KHMC='六号联系客户'") == "0")
            site.Sql("insert into Customer(KHMC, FZR) values('六号联系客户', 'crm6')");
        var list = Open("/CRMManger/LXR.aspx?Account=crm6");
        var template = list.Download("Button32:Click");
        Assert.Equal(File.ReadAllBytes(Path.Combine(Site.Root, "001_WorkFlow", "src", "CRMManger", "DRMBFile", "Contacts.xls")), template);

        var header = Xls.Header(template);
        var xls = Xls.Fill(template,
            new[] { "六号联系人", "先生", "Liu", "经理", "六号联系客户", "020-6001", "13700000006", "", "c6@x.com", "六号来源", "是", "客户六", "", "606", "导入的联系人" },
            new[] { "六号无客户", "", "", "", "不存在的公司", "", "", "", "", "六号来源", "", "客户六", "", "", "" });
        Assert.Equal(new[] { "姓名", "称呼", "英文名", "职位/部门", "客户名称", "办公电话", "手机", "传真", "Email", "客户来源", "首要联系人", "负责人", "家庭电话", "QQ", "描述" }, header);
        list.Post("Button33:Click");
        list.Post("Button2:Click", upload: ("FileUploadField1", "contacts.xls", xls));
        Assert.Contains("导入成功", list.Message);
        // 客户六 is stored as the account crm6 in FZR.
        Assert.Equal("先生|Liu|经理|020-6001|13700000006|是|crm6|606|导入的联系人",
            site.Scalar("select CH+'|'+YWM+'|'+ZWBM+'|'+BGDH+'|'+SJ+'|'+SYLXR+'|'+FZR+'|'+QQ+'|'+MS from Customer_LXR where XM='六号联系人'"));
        Assert.Equal("0", site.Scalar("select count(*) from Customer_LXR where XM='六号无客户'"));

        var rows = Export(list.Send(set: new() { ["__EVENTTARGET"] = "Button1", ["GridData"] = Browser.Records(list.Html, "GridPanel1") }));
        Assert.Contains("姓名", rows[0]);
        var row = rows.Single(r => r.Contains("六号联系人"));
        // The export shows the customer name, not the stored customer id.
        Assert.Equal("六号联系客户", row[Array.IndexOf(rows[0], "客户名称")]);
    }
}
