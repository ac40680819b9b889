/*
 * Tests the sales-opportunity pages and the product and unit pages through Browser objects against
 * the shared Site. Page results are cross-checked with SQL. The constructor seeds users, a
 * customer, a contact and FL rows once, keeping their ids in static fields that every test reads.
 * Xsjh and Cp insert rows straight into the database and return the newest id, while Row, Rec and
 * Shown inspect rendered HTML for grid cells, store records and visible components. Pages that
 * open in a list's Window5 are reached through Frame, which opens the iframe URL in a fresh
 * Browser.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace WorkFlow.Tests;

// Sales opportunities (Main's 销售管理: XSManagement/Index, XSJHList, XSJHAdd, the quotation pages) and products
// (Main's 产品管理: CPManager/Index, CPList, CPAdd; 系统设置's 产品单位: CPDW).
[Collection("site")]
public class SalesProductTests
{
    readonly Site site;
    /// <summary>
    /// Static ids: kh is the seeded customer, lxr its contact, jd1 and jd2 two 销售阶段 FL rows, and ly
    /// a 客户来源 row. They are static because xUnit builds a new instance for each test.
    /// </summary>
    static string kh, lxr, jd1, jd2, ly;

    public SalesProductTests(Site site)
    {
        this.site = site;
        // The lock and the null check on kh make the seeding run once per process, even if
        // constructors overlap.
        lock (typeof(SalesProductTests))
        {
            if (kh != null) return;
            // The users copy admin's DepartmentId and Postion through insert…select, so they exist
            // wherever admin does.
            foreach (var (acc, name) in new[] { ("s9", "销售九"), ("t9", "同事九") })
                site.Sql($"insert into UserInfo(LoginAccount, Name, DepartmentId, Postion, state) select '{acc}', '{name}', DepartmentId, Postion, '是' from UserInfo where LoginAccount='admin'");
            site.Sql("insert into Customer(KHMC, FZR) values('九号客户', 's9')");
            string k = site.Scalar("select Id from Customer where KHMC='九号客户'");
            site.Sql($"insert into Customer_LXR(XM, KHMC, FZR) values('王九', '{k}', 's9')");
            lxr = site.Scalar("select Id from Customer_LXR where XM='王九'");
            // Inserts an FL row and returns the highest Id of that type, which is the row just
            // inserted while no other insert of that type runs alongside.
            string Fl(string name, string type)
            {
                site.Sql($"insert into FL(FLName, FLType) values('{name}', '{type}')");
                return site.Scalar($"select max(Id) from FL where FLType='{type}'");
            }
            (jd1, jd2, ly) = (Fl("洽谈九", "销售阶段"), Fl("成交九", "销售阶段"), Fl("网络九", "客户来源"));
            // Customer_GX ignores the record type: keep the opportunity ids away from the customers other tests share.
            site.Sql("insert into XSJH(Id) values(9000); delete from XSJH where Id=9000");
            kh = k;
        }
    }

    Browser Open(string url)
    {
        var b = new Browser(site);
        b.Get(url);
        return b;
    }

    // The page a list loaded into its Window5 (iframe), opened as the browser does.
    Browser Frame(Browser list)
    {
        // An empty src means the list did not open a window page, so this fails here before trying
        // to open an empty URL.
        string src = Browser.Frame(list.Html, "Window5");
        Assert.NotEqual("", src);
        return Open(src);
    }

    /// <summary>
    /// Requires a whole cell, so a value that is only part of another cell's text does not count.
    /// </summary>
    static bool Row(Browser b, string text) => b.Html.Contains("<td>" + text + "</td>");

    /// <summary>
    /// Looks for the HTML-encoded JSON pair in the page's store data; for example, Rec(b, "Name",
    /// "同事九") searches &amp;quot;Name&amp;quot;:&amp;quot;同事九&amp;quot;.
    /// </summary>
    static bool Rec(Browser b, string field, string value) => b.Html.Contains($"&quot;{field}&quot;:&quot;{value}&quot;");

    /// <summary>
    /// True when the element with that id has an x- class and the class attribute is not directly
    /// followed by style="display:none.
    /// </summary>
    static bool Shown(Browser b, string id) => Regex.IsMatch(b.Html, $"id=\"{id}\" class=\"x-[a-z]+\"(?! style=\"display:none)");

    /// <summary>
    /// When jd is null, the first stage jd1 is used. The row belongs to the seeded customer and
    /// contact, and the newest Id with that name is returned.
    /// </summary>
    string Xsjh(string name, string jd = null, string date = "2025-06-30", string fzr = "s9")
    {
        site.Sql($"insert into XSJH(XSJHMC, KHMC, LXR, YJCJRQ, XSJD, KHLY, FZR, KNX, JE) values('{name}', '{kh}', '{lxr}', '{date}', '{jd ?? jd1}', '{ly}', '{fzr}', '50', '1000')");
        return site.Scalar($"select max(Id) from XSJH where XSJHMC='{name}'");
    }

    /// <summary>
    /// Products get CPBM 'T-' + name, supplier id 1 and price 10. dw is empty unless a unit id is
    /// given.
    /// </summary>
    string Cp(string name, string cpfl = "1", string dw = "")
    {
        site.Sql($"insert into CP(CPFL, CPMC, CPBM, DW, GYSMC, DJ) values('{cpfl}', '{name}', 'T-{name}', '{dw}', '1', '10')");
        return site.Scalar($"select max(Id) from CP where CPMC='{name}'");
    }

    #region 销售管理
    [Fact]
    public void Sales_window_opens_the_shell_whose_tree_opens_the_opportunity_tab()
    {
        var main = Open("/Login.aspx");
        main.Post("LoginPage", new() { ["txtAccount"] = "s9", ["txtPSW"] = "111" });
        // Singleline lets .*? cross line breaks between the Window10 element and its data-src
        // attribute.
        var src = Regex.Match(main.Html, "id=\"Window10\".*?data-src=\"([^\"]+)\"", RegexOptions.Singleline).Groups[1].Value;
        Assert.Equal("/XSManagement/Index.aspx?Account=s9", src);
        var shell = Open(src);
        Assert.Contains("function addTab(tabPanel, id, url, title)", shell.Html);
        // The shell script is HTML-encoded, so quotes appear as &#39; and the tab URLs carry the
        // account.
        Assert.Contains("addTab(Ext.getCmp(&#39;TabPanel1&#39;), &#39;1&#39;,&#39;XSJHList.aspx?Account=s9&#39;", shell.Html);
        Assert.Contains("&#39;3&#39;,&#39;KHGH.aspx?Account=s9&#39;, &#39;报价单&#39;", shell.Html);
        var list = Open("/XSManagement/XSJHList.aspx?Account=s9");
        Assert.Contains("我的销售机会", list.Html);
        Assert.Contains("共享的销售机会", list.Html);

        Assert.Contains("我的报价单", Open("/XSManagement/BJDList.aspx").Html);
        Assert.Contains("id=\"Button3\"", Open("/XSManagement/BJDAdd.aspx").Html);
    }

    [Fact]
    public void Opportunity_is_added_in_the_list_window_refused_twice_and_edited()
    {
        var list = Open("/XSManagement/XSJHList.aspx?Account=s9");
        list.Post("Button4:Click");
        var add = Frame(list);
        // The add page's URL keeps the account, and FZR defaults to it.
        Assert.Equal("/XSManagement/XSJHAdd.aspx?Account=s9", add.Location.PathAndQuery);
        Assert.Equal("s9", add.Fields["FZR"]);
        add.Post("Button3:Click");
        Assert.Contains("销售机会名称不能为空", add.Message);

        // Posting Search with a customer id fills the LXR list with that customer's contacts.
        add.Post("Search", new() { ["KHMC"] = kh });
        Assert.Contains($"<option value=\"{lxr}\">王九</option>", add.Html);
        var form = new Dictionary<string, string> { ["XSJHMC"] = "新增九", ["LXR"] = lxr, ["YJCJRQ"] = "2025-07-01", ["LX"] = "新业务", ["XYB"] = "报价", ["KHLY"] = ly, ["XSJD"] = jd1, ["KNX"] = "60", ["JE"] = "5000", ["YXHD"] = "展会", ["JDMS"] = "初次拜访" };
        add.Post("Button3:Click", form);
        Assert.Contains("保存成功", add.Message);
        // Style 120 of convert gives yyyy-mm-dd, and varchar(10) keeps only the date part.
        Assert.Equal($"{kh}|{lxr}|2025-07-01|新业务|{ly}|{jd1}|s9|60|5000", site.Scalar("select KHMC+'|'+LXR+'|'+convert(varchar(10),YJCJRQ,120)+'|'+LX+'|'+KHLY+'|'+XSJD+'|'+FZR+'|'+KNX+'|'+JE from XSJH where XSJHMC='新增九'"));
        // Saving the identical form again is refused.
        add.Post("Button3:Click", form);
        Assert.Contains("您输入的销售计划内容已存在", add.Message);

        list.Post("Window5Close");
        Assert.False(Shown(list, "Window5"));
        Assert.True(Row(list, "新增九") && Row(list, "王九") && Row(list, "洽谈九"));

        string id = site.Scalar("select Id from XSJH where XSJHMC='新增九'");
        // Edit opens the same add page with UpdateId set, so the next save updates the row.
        list.Post("GridPanel1:Command", extraParams: $"{{\"Id\":\"{id}\",\"command\":\"Edit\"}}");
        var edit = Frame(list);
        Assert.Equal(id, edit.Fields["UpdateId"]);
        Assert.Equal(("新增九", lxr, jd1, "初次拜访"), (edit.Fields["XSJHMC"], edit.Fields["LXR"], edit.Fields["XSJD"], edit.Fields["JDMS"]));
        edit.Post("Button3:Click", new() { ["JE"] = "8000", ["XSJD"] = jd2 });
        Assert.Contains("保存成功", edit.Message);
        // count(*) over() equals 1, which shows that the edit changed the row in place instead of
        // adding a second one.
        Assert.Equal($"8000|{jd2}|{lxr}|1", site.Scalar($"select JE+'|'+XSJD+'|'+LXR+'|'+cast(count(*) over() as varchar) from XSJH where XSJHMC='新增九'"));
    }

    [Fact]
    public void Opportunities_are_found_by_stage_dates_and_name()
    {
        Xsjh("查找甲九", jd1, "2025-01-10");
        Xsjh("查找乙九", jd2, "2025-03-10");
        var list = Open("/XSManagement/XSJHList.aspx?Account=s9");
        // The ComboBox choice swaps which search field is visible.
        list.Post("ComboBox1:Select", new() { ["ComboBox1"] = "销售阶段" });
        Assert.True(Shown(list, "XSJD") && !Shown(list, "XSJHMC"));
        list.Post("Button3:Click", new() { ["XSJD"] = jd2 });
        Assert.True(Row(list, "查找乙九") && !Row(list, "查找甲九"));

        // XSJD is posted empty so the stage filter from the previous search does not narrow the
        // date search.
        list.Post("ComboBox1:Select", new() { ["ComboBox1"] = "预计成交日期", ["XSJD"] = "" });
        Assert.True(Shown(list, "PYJCJRQ"));
        list.Post("Button3:Click", new() { ["YJCJRQStart"] = "2025-01-01", ["YJCJRQEnd"] = "2025-01-31" });
        Assert.True(Row(list, "查找甲九") && !Row(list, "查找乙九"));

        // The name filter matches part of the name: 乙 finds 查找乙九 only.
        list.Post("Button3:Click", new() { ["YJCJRQStart"] = "", ["YJCJRQEnd"] = "", ["XSJHMC"] = "乙" });
        Assert.True(Row(list, "查找乙九") && !Row(list, "查找甲九"));
        // Another user's list does not show s9's opportunities.
        Assert.False(Row(Open("/XSManagement/XSJHList.aspx?Account=t9"), "查找乙九"));
    }

    [Fact]
    public void Opportunity_is_shared_with_a_colleague_and_the_share_withdrawn()
    {
        string id = Xsjh("共享九");
        var list = Open("/XSManagement/XSJHList.aspx?Account=s9");
        list.Post("Button1:Click");
        Assert.Contains("请选择共享的销售计划", list.Message);
        // select posts the checked ids of a checkbox selection model.
        list.Post("Button1:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        // The sharing window lists the colleague but not the current user.
        Assert.True(Shown(list, "Window1") && Rec(list, "Name", "同事九") && !Rec(list, "Name", "销售九"));
        list.Post("Button36:Click");
        Assert.Contains("请选择共享人员", list.Message);
        list.Post("Button36:Click", select: ("CheckboxSelectionModel1", new[] { "t9" }));
        Assert.Contains("保存成功", list.Message);
        Assert.Equal("t9|s9|销售机会", site.Scalar($"select GXR+'|'+CreateUser+'|'+Type from Customer_GX where CustomerId='{id}'"));
        // The row with 共享九 has 是 in the twelfth cell after the name cell, which marks it as
        // shared.
        Assert.Matches("<td>共享九</td>(<td>[^<]*</td>){11}<td>是</td>", list.Html);
        list.Post("Button36:Click", select: ("CheckboxSelectionModel1", new[] { "t9" }));
        Assert.Contains("所选共享销售计划已在共享中", list.Message);

        var other = Open("/XSManagement/XSJHList.aspx?Account=t9");
        Assert.False(Row(other, "共享九"));
        // The colleague does not see the opportunity on the first tab, only after switching to tab
        // 1.
        other.Post("TabPanel1:TabChange", new() { ["TabPanel1"] = "1" });
        Assert.True(Row(other, "共享九"));

        list.Post("Button32:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        Assert.Contains("取消共享成功", list.Message);
        // A second cancel on an opportunity that is no longer shared is refused. Tab 1 is reloaded
        // to show that the colleague lost it.
        list.Post("Button32:Click", select: ("CheckboxSelectionModel2", new[] { id }));
        Assert.Contains("只有设置共享的销售计划才能取消共享", list.Message);
        other.Post("TabPanel1:TabChange", new() { ["TabPanel1"] = "1" });
        Assert.False(Row(other, "共享九"));
    }

    [Fact]
    public void Opportunity_delete_needs_a_selection_and_removes_the_rows()
    {
        string a = Xsjh("删除甲九"), b = Xsjh("删除乙九");
        var list = Open("/XSManagement/XSJHList.aspx?Account=s9");
        list.Post("btDelete:Click");
        Assert.Contains("请先选择要删除的数据", list.Message);
        list.Post("btDelete:Click", select: ("CheckboxSelectionModel2", new[] { a, b }));
        Assert.Contains("删除成功", list.Message);
        Assert.False(Row(list, "删除甲九") || Row(list, "删除乙九"));
        Assert.Equal("0", site.Scalar("select count(*) from XSJH where XSJHMC like '删除%九'"));
    }

    [Fact]
    public void Opportunities_export_the_grid_give_the_template_and_import_its_rows()
    {
        Xsjh("导出九");
        var list = Open("/XSManagement/XSJHList.aspx?Account=s9");
        // The post mimics the export script; the SpreadsheetML answer replaces list.Html.
        list.Post(set: new() { ["__EVENTTARGET"] = "Button35", ["GridData"] = Browser.Records(list.Html, "GridPanel1") });
        Assert.Contains("urn:schemas-microsoft-com:office:spreadsheet", list.Html);
        Assert.Contains("<Data ss:Type=\"String\">销售机会名称</Data>", list.Html);
        Assert.Contains("<Data ss:Type=\"String\">导出九</Data>", list.Html);

        // The list is reopened because the previous answer was the workbook, not the page.
        list = Open("/XSManagement/XSJHList.aspx?Account=s9");
        string[] header = Xls.Header(list.Download("Button34:Click"));
        Assert.Equal(new[] { "销售机会名称", "金额", "客户名称", "联系人", "预计成交日期", "类型", "下一步", "客户来源", "销售阶段", "负责人", "可能性", "营销活动", "阶段描述" }, header);

        list.Post("Button33:Click");
        Assert.True(Shown(list, "Window2"));
        list.Post("Button2:Click", upload: ("FileUploadField1", "potentials.txt", new byte[] { 1 }));
        Assert.Contains("只能导入Excel格式的文件", list.Message);
        var xls = Xls.Make(header, new[] { "导入九", "3000", "九号客户", "王九", "2025-09-01", "新业务", "演示", "网络九", "成交九", "销售九", "80", "网络推广", "已报价" },
            new[] { "跳过九", "1", "没有这个客户", "王九", "2025-09-01", "", "", "", "", "销售九", "", "", "" });
        list.Post("Button2:Click", upload: ("FileUploadField1", "potentials.xls", xls));
        Assert.Contains("导入成功", list.Message);
        // A successful import also hides Window2.
        Assert.True(Row(list, "导入九") && !Shown(list, "Window2"));
        Assert.Equal($"{kh}|{lxr}|2025-09-01|{ly}|{jd2}|s9|3000", site.Scalar("select KHMC+'|'+LXR+'|'+convert(varchar(10),YJCJRQ,120)+'|'+KHLY+'|'+XSJD+'|'+FZR+'|'+JE from XSJH where XSJHMC='导入九'"));
        Assert.Equal("0", site.Scalar("select count(*) from XSJH where XSJHMC='跳过九'"));
    }
    #endregion

    #region 产品管理
    [Fact]
    public void Products_window_opens_the_shell_whose_tree_opens_the_product_list()
    {
        var main = Open("/Login.aspx");
        main.Post("LoginPage", new() { ["txtAccount"] = "admin", ["txtPSW"] = "111" });
        var src = Regex.Match(main.Html, "id=\"Window11\".*?data-src=\"([^\"]+)\"", RegexOptions.Singleline).Groups[1].Value;
        Assert.Equal("/CPManager/Index.aspx?Account=admin", src);
        var shell = Open(src);
        Assert.Contains("function addTab(tabPanel, id, url, title)", shell.Html);
        Assert.Contains("addTab(Ext.getCmp(&#39;TabPanel1&#39;), &#39;1&#39;,&#39;CPList.aspx&#39;, &#39;产品&#39;)", shell.Html);
        var list = Open("/CPManager/CPList.aspx");
        // The product list's category grid shows the seeded categories.
        Assert.True(Row(list, "办公设备") && Row(list, "电子产品") && Row(list, "软件服务"));
    }

    [Fact]
    public void Product_is_added_to_the_selected_category_and_edited()
    {
        var list = Open("/CPManager/CPList.aspx");
        list.Post("Button4:Click");
        Assert.Contains("请先选择一个产品分类", list.Message);
        // The RowSelect event selects category 2, so Button4 then opens the add page with
        // CPFLId=2.
        list.Post("RowSelectionModel1:RowSelect", extraParams: "{\"Id\":\"2\"}");
        list.Post("Button4:Click");
        var add = Frame(list);
        Assert.Equal("/CPManager/CPAdd.aspx?CPFLId=2", add.Location.PathAndQuery);
        string code = add.Fields["CPBM"];
        // The add page presets the category and generates a code that starts with CP-000. The code
        // is kept to show that saving and later edits store it unchanged.
        Assert.Equal(("2", "CP-000"), (add.Fields["CPLB"], code.Substring(0, 6)));
        add.Post("Button3:Click");
        Assert.Contains("产品名称不能为空", add.Message);
        // GYSMC is a supplier id, and MS is stored with its HTML intact.
        add.Post("Button3:Click", new() { ["CPMC"] = "新增产品九", ["XH"] = "X9", ["GYSMC"] = "2", ["DJ"] = "99", ["MS"] = "<p>轻薄</p>" });
        Assert.Contains("保存成功", add.Message);
        Assert.Equal($"2|{code}|X9|2|99|<p>轻薄</p>", site.Scalar("select CPFL+'|'+CPBM+'|'+XH+'|'+GYSMC+'|'+DJ+'|'+MS from CP where CPMC='新增产品九'"));

        list.Post("Window5Close");
        // The grid shows the supplier's name for id 2, not the id.
        Assert.True(Row(list, "新增产品九") && Row(list, "上海同达贸易有限公司"));
        string id = site.Scalar("select Id from CP where CPMC='新增产品九'");
        list.Post("GridPanel2:Command", extraParams: $"{{\"Id\":\"{id}\",\"command\":\"Edit\"}}");
        var edit = Frame(list);
        Assert.Equal((id, "新增产品九", "2", "<p>轻薄</p>"), (edit.Fields["UpdateId"], edit.Fields["CPMC"], edit.Fields["GYSMC"], edit.Fields["MS"]));
        // Setting CPLB to 3 moves the product to another category while its code stays the same.
        edit.Post("Button3:Click", new() { ["DJ"] = "88", ["CPLB"] = "3" });
        Assert.Contains("保存成功", edit.Message);
        Assert.Equal($"3|{code}|88", site.Scalar("select CPFL+'|'+CPBM+'|'+DJ from CP where CPMC='新增产品九'"));
    }

    [Fact]
    public void Products_are_listed_by_category_and_found_by_name_and_initial()
    {
        Cp("Beta九", "3");
        Cp("Gamma九", "3");
        Cp("Delta九", "1");
        var list = Open("/CPManager/CPList.aspx");
        // Selecting category 3 lists only its products, and CXMethod with G then narrows to Gamma九
        // within that category.
        list.Post("RowSelectionModel1:RowSelect", extraParams: "{\"Id\":\"3\"}");
        Assert.True(Row(list, "Beta九") && Row(list, "Gamma九") && !Row(list, "Delta九"));
        list.Post("CXMethod", args: new[] { "G" });
        Assert.True(Row(list, "Gamma九") && !Row(list, "Beta九"));

        // Reopened so the category selection no longer filters the name search. ta九 matches Beta九
        // and Delta九 but not Gamma九.
        list = Open("/CPManager/CPList.aspx");
        list.Post("Button3:Click", new() { ["txtCPMC"] = "ta九" });
        Assert.True(Row(list, "Beta九") && Row(list, "Delta九") && !Row(list, "Gamma九"));
        list.Post("ComboBox1:Select", new() { ["ComboBox1"] = "产品类别" });
        Assert.True(Shown(list, "CPLB") && !Shown(list, "txtCPMC"));
        list.Post("Button3:Click", new() { ["CPLB"] = "1" });
        Assert.True(Row(list, "Delta九") && !Row(list, "Beta九"));
        // XMSearch filters the category store by name.
        list.Post("XMSearch", new() { ["txtCpFLSearch"] = "软件" });
        Assert.True(Rec(list, "Name", "软件服务") && !Rec(list, "Name", "办公设备"));
    }

    [Fact]
    public void Product_delete_needs_a_selection_and_removes_the_rows()
    {
        string a = Cp("删除甲九"), b = Cp("删除乙九");
        var list = Open("/CPManager/CPList.aspx");
        list.Post("btDelete:Click");
        Assert.Contains("请先选择要删除的数据", list.Message);
        list.Post("btDelete:Click", select: ("CheckboxSelectionModel2", new[] { a, b }));
        Assert.Contains("删除成功", list.Message);
        Assert.False(Row(list, "删除甲九") || Row(list, "删除乙九"));
        Assert.Equal("0", site.Scalar("select count(*) from CP where CPMC like '删除%九'"));
    }

    [Fact]
    public void Products_export_the_grid_give_the_template_and_import_its_rows()
    {
        Cp("导出产品九");
        var list = Open("/CPManager/CPList.aspx");
        list.Post(set: new() { ["__EVENTTARGET"] = "Button33", ["GridData"] = Browser.Records(list.Html, "GridPanel2") });
        Assert.Contains("产品名称", list.Html);
        Assert.Contains("导出产品九", list.Html);

        list = Open("/CPManager/CPList.aspx");
        // An empty GridData array is refused with 无数据可以导出.
        list.Post(set: new() { ["__EVENTTARGET"] = "Button33", ["GridData"] = "[]" });
        Assert.Contains("无数据可以导出", list.Message);
        string[] header = Xls.Header(list.Download("Button32:Click"));
        Assert.Equal(new[] { "产品名称", "产品编码", "产品类别", "型号", "单位", "安全库存量", "供应商名称", "重量", "单价", "建议成交价", "成本价", "描述" }, header);

        // The unit is created so the import can turn the unit name into its id.
        site.Sql("insert into CPDW(Name) values('箱九')");
        string dw = site.Scalar("select Id from CPDW where Name='箱九'");
        list.Post("Button1:Click");
        list.Post("Button2:Click", upload: ("FileUploadField1", "products.txt", new byte[] { 1 }));
        Assert.Contains("只能导入Excel格式的文件", list.Message);
        // Category and supplier names are stored as their ids, here 2 and 3. The second row has an
        // empty product name, and it is skipped.
        var xls = Xls.Make(header, new[] { "导入产品九", "IM-9", "电子产品", "M9", "箱九", "5", "深圳新源电子有限公司", "2kg", "120", "110", "90", "说明" },
            new[] { "", "IM-0", "电子产品", "", "", "", "", "", "", "", "", "" });
        list.Post("Button2:Click", upload: ("FileUploadField1", "products.xls", xls));
        Assert.Contains("导入成功", list.Message);
        Assert.True(Row(list, "导入产品九"));
        Assert.Equal($"2|IM-9|{dw}|3|120", site.Scalar("select CPFL+'|'+CPBM+'|'+DW+'|'+GYSMC+'|'+DJ from CP where CPMC='导入产品九'"));
        Assert.Equal("0", site.Scalar("select count(*) from CP where CPBM='IM-0'"));
    }

    [Fact]
    public void Units_are_added_renamed_and_deleted_after_confirmation_unless_products_use_them()
    {
        Assert.Contains("<a href=\"../CPManager/CPDW.aspx\" target=\"SystemFrame\">产品单位</a>", Open("/SystemPage/SystemOperation.aspx?Account=admin").Html);
        var page = Open("/CPManager/CPDW.aspx");
        page.Post("Button3:Click", new() { ["Name"] = "" });
        Assert.Contains("名称不能为空", page.Message);
        page.Post("Button3:Click", new() { ["Name"] = "台九" });
        Assert.Contains("保存成功", page.Message);
        // After a new unit is saved, the Name field is cleared.
        Assert.Equal("", page.Fields["Name"]);
        page.Post("Button3:Click", new() { ["Name"] = "台九" });
        Assert.Contains("已存在", page.Message);
        Assert.True(Row(page, "台九"));
        string id = site.Scalar("select Id from CPDW where Name='台九'");

        // Edit loads the row into the form, so the next save renames that same Id.
        page.Post("GridPanel1:Command", extraParams: $"{{\"Id\":\"{id}\",\"Name\":\"台九\",\"command\":\"Edit\"}}");
        Assert.Equal("台九", page.Fields["Name"]);
        page.Post("Button3:Click", new() { ["Name"] = "套九" });
        Assert.Contains("保存成功", page.Message);
        Assert.True(Row(page, "套九") && !Row(page, "台九"));
        Assert.Equal("1", site.Scalar($"select count(*) from CPDW where Id={id} and Name='套九'"));

        Cp("用单位九", dw: id);
        // A unit used by a product cannot be deleted. Once the product is gone, Delete only asks
        // for confirmation, and the DoYes method performs the deletion.
        page.Post("GridPanel1:Command", extraParams: $"{{\"Id\":\"{id}\",\"Name\":\"套九\",\"command\":\"Delete\"}}");
        Assert.Contains("不能删除", page.Message);
        site.Sql("delete from CP where CPMC='用单位九'");
        page.Post("GridPanel1:Command", extraParams: $"{{\"Id\":\"{id}\",\"Name\":\"套九\",\"command\":\"Delete\"}}");
        Assert.Contains("您确定要删除吗", page.Message);
        Assert.Contains("DirectMethod.DoYes()", page.Html);
        page.Post("DoYes");
        Assert.Contains("删除成功", page.Message);
        Assert.False(Row(page, "套九"));
        Assert.Equal("0", site.Scalar($"select count(*) from CPDW where Id={id}"));
    }

    [Fact]
    public void Two_users_on_the_unit_page_each_keep_their_own_row()
    {
        site.Sql("insert into CPDW(Name) values('甲同时九'); insert into CPDW(Name) values('乙同时九')");
        string u1 = site.Scalar("select Id from CPDW where Name='甲同时九'"), u2 = site.Scalar("select Id from CPDW where Name='乙同时九'");
        var a = Open("/CPManager/CPDW.aspx");
        var b = Open("/CPManager/CPDW.aspx");
        a.Post("GridPanel1:Command", extraParams: $"{{\"Id\":\"{u1}\",\"Name\":\"甲同时九\",\"command\":\"Edit\"}}");
        // While browser a has an edit pending, b's save inserts a new unit and leaves a's row
        // unchanged, so the pending edit is not shared between browsers.
        b.Post("Button3:Click", new() { ["Name"] = "丙同时九" });
        Assert.Equal("甲同时九|1", site.Scalar($"select Name + '|' + (select cast(count(*) as varchar) from CPDW where Name='丙同时九') from CPDW where Id={u1}"));
        a.Post("GridPanel1:Command", extraParams: $"{{\"Id\":\"{u1}\",\"Name\":\"甲同时九\",\"command\":\"Delete\"}}");
        b.Post("GridPanel1:Command", extraParams: $"{{\"Id\":\"{u2}\",\"Name\":\"乙同时九\",\"command\":\"Delete\"}}");
        // a confirms only its own pending delete: u1 is removed and u2 remains, even though b
        // asked to delete u2 in between.
        a.Post("DoYes");
        Assert.Equal("0|1", site.Scalar($"select cast(count(*) as varchar) + '|' + (select cast(count(*) as varchar) from CPDW where Id={u2}) from CPDW where Id={u1}"));
    }
    #endregion
}
