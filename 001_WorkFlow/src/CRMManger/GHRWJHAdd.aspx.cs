/*
 * Lets a user create or edit a customer task plan: a subject, content and owner, plus a list of
 * customers the plan applies to. On the first non-Ajax load, a "Rows" query value switches the
 * page into edit mode. The plan fields are filled from the stored plan, and its customers are
 * loaded into a DataTable kept in Session["Table"] and shown through Store3. Customers are
 * otherwise picked in the WKH window. A search combo (ComboBox1) chooses which single filter feeds
 * CustomerMethod.GetList1 into Store1, and Get_Click copies the chosen customers into the session
 * table. Save receives the client's customer rows as JSON, writes the plan header first and then
 * one link per customer.
 */
namespace WorkFlow.CRMManger
{
    using COADAL.Common;
    using Ext.Net;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Threading;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI.HtmlControls;
    using System.Xml;
    using WorkFlowDAL.Customer_KHRWJHClass;
    using WorkFlowDAL.CustomerClass;
    using WorkFlowDAL.DQClass;
    using WorkFlowDAL.FLClass;
    using WorkFlowDAL.UserInfoClass;

    public class GHRWJHAdd : System.Web.UI.Page
    {
        protected Button Button1;
        protected Button Button10;
        protected Button Button11;
        protected Button Button12;
        protected Button Button13;
        protected Button Button14;
        protected Button Button15;
        protected Button Button16;
        protected Button Button17;
        protected Button Button18;
        protected Button Button19;
        protected Button Button2;
        protected Button Button20;
        protected Button Button21;
        protected Button Button22;
        protected Button Button23;
        protected Button Button24;
        protected Button Button25;
        protected Button Button26;
        protected Button Button27;
        protected Button Button28;
        protected Button Button29;
        protected Button Button3;
        protected Button Button30;
        protected Button Button31;
        protected Button Button4;
        protected Button Button5;
        protected Button Button6;
        protected Button Button7;
        protected Button Button8;
        protected Button Button9;
        protected CheckboxSelectionModel CheckboxSelectionModel2;
        protected ComboBox ComboBox1;
        protected ComboBox cbCS;
        protected ComboBox cbHY;
        protected ComboBox cbKHJB;
        protected ComboBox cbKHLY;
        protected ComboBox cbKHZT;
        protected TriggerField CJSJEnd;
        protected TriggerField CJSJStart;
        protected ComboBox FZR;
        protected GridPanel GridPanel1;
        protected GridPanel GridPanel2;
        protected HtmlEditor NR;
        /// <summary>
        /// Holds the logged-in account name. Page_Load sets it on every request, including Ajax
        /// calls, so Save can read it as the creating account of a new plan.
        /// </summary>
        protected Hidden hidAccount;
        /// <summary>
        /// Extra filter text passed as the last argument of every filtered GetList1 call. CXMethod
        /// sets it, and later refreshes through BindStore1 reuse whatever value it holds.
        /// </summary>
        protected Hidden hidInfo;
        protected HtmlForm form1;
        protected Panel PList;
        protected Panel Panel1;
        protected Panel Panel2;
        public static string SessionTable = "";
        protected PagingToolbar PagingToolbar1;
        protected ResourceManager ResourceManager1;
        protected Store SFZR;
        protected Store SHY;
        protected Store SKHJB;
        protected Store SKHLY;
        protected Store SKHZT;
        protected Store Store1;
        protected Store Store2;
        protected Store Store3;
        protected TextField txtDH;
        protected TextField txtKHMC;
        /// <summary>
        /// Id of the plan being edited, taken from the "Rows" query value; Save treats an empty
        /// value as creating a new plan.
        /// </summary>
        protected Hidden UpdateId;
        protected TextField ZT;
        protected Toolbar Toolbar1;
        protected Toolbar Toolbar2;
        protected Viewport Viewport1;
        protected Window WKH;

        /// <summary>
        /// Drops the customer list built by Get_Click or Page_Load by replacing the session entry
        /// with an empty string and rebinding Store3 from that value.
        /// </summary>
        protected void Clear_Click(object sender, DirectEventArgs e)
        {
            Session["Table"] = "";
            Store3.DataSource = Session["Table"];
            Store3.DataBind();
        }

        /// <summary>
        /// Builds the plan's customer list from the rows ticked in GridPanel1 and replaces, rather
        /// than appends to, whatever Session["Table"] held before.
        /// </summary>
        protected void Get_Click(object sender, DirectEventArgs e)
        {
            RowSelectionModel selectionModel = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
            // Nothing selected means nothing to copy, so the user is told to choose customers and
            // the session table is left as it was.
            if (selectionModel.SelectedRows.Count <= 0)
            {
                ExtNet.Msg.Alert("提示", "请先选择要获取的客户！").Show();
            }
            else
            {
                // Same column layout as the table built in Page_Load, so Store3 binds both the
                // same way and Save can later read Id and RWZT back from the client rows.
                DataTable table = new DataTable();
                table.Columns.Add("Id", typeof(int));
                table.Columns.Add("KHMC", typeof(string));
                table.Columns.Add("KHBH", typeof(string));
                table.Columns.Add("DH", typeof(string));
                table.Columns.Add("Email", typeof(string));
                table.Columns.Add("FZR", typeof(string));
                table.Columns.Add("ZXR", typeof(string));
                table.Columns.Add("RWZT", typeof(string));
                foreach (SelectedRow row in selectionModel.SelectedRows)
                {
                    DataRow newRow;
                    // Each selected record id is looked up again through GetList2; every entity it
                    // returns becomes one row, so one selection can add zero, one or several rows.
                    List<CustomerEnity> customers = CustomerMethod.GetList2(row.RecordID);
                    foreach (CustomerEnity entity in customers)
                    {
                        newRow = table.NewRow();
                        newRow["Id"] = entity.Id;
                        newRow["KHMC"] = entity.KHMC;
                        newRow["KHBH"] = entity.KHBH;
                        newRow["DH"] = entity.DH;
                        newRow["Email"] = entity.Email;
                        newRow["FZR"] = entity.FZR;
                        // ZXR is filled from the customer's FZR value, not from a separate field.
                        newRow["ZXR"] = entity.FZR;
                        // Every newly gathered customer starts with the task status "未处理" (not
                        // handled).
                        newRow["RWZT"] = "未处理";
                        table.Rows.Add(newRow);
                    }
                }
                Session["Table"] = table;
                this.Store3.DataSource = Session["Table"];
                this.Store3.DataBind();
                // Closing the picker window and enabling Button5 only happens after the table is
                // stored and bound, so the enabled button always has a populated list behind it.
                this.WKH.Hidden = true;
                this.Button5.Disabled = false;
                ExtNet.Msg.Alert("提示", "获取成功！").Show();
            }
        }

        /// <summary>
        /// Loads Store1 with the current filter before showing the customer picker window, so it
        /// opens with fresh results.
        /// </summary>
        protected void KHShow_Click(object sender, DirectEventArgs e)
        {
            this.BindStore1();
            this.WKH.Show();
        }

        /// <summary>
        /// Runs on every request. The setup inside the guard runs only on the first full page load,
        /// so Ajax events and postbacks do not reload the owner list or overwrite edits.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.hidAccount.Value = base.User.Identity.Name;
            if (!ExtNet.IsAjaxRequest && !base.IsPostBack)
            {
                // The owner store is bound before the plan is read, so the saved FZR value set
                // below has items to match against.
                this.BindSFZR();
                try
                {
                    // When "Rows" is absent from the query string, ToString on the missing value
                    // throws. The catch below then treats the page as a new plan and defaults the
                    // owner to the current user.
                    if (base.Request.QueryString["Rows"].ToString() != "")
                    {
                        this.UpdateId.Value = base.Request.QueryString["Rows"].ToString();
                        List<Customer_KHRWJHEntity> plans = Customer_KHRWJHMethod.GetAll(base.Request.QueryString["Rows"].ToString());
                        // If several plan entities come back, each overwrites the fields, so the
                        // last one's subject, owner and content are what appear.
                        foreach (Customer_KHRWJHEntity entity in plans)
                        {
                            this.ZT.Text = entity.ZT;
                            this.FZR.SelectedItem.Value = entity.FZR;
                            this.NR.Text = entity.NR;
                        }
                        // Customers already linked to this plan are rebuilt into the session
                        // table, so the edit page starts from the saved list.
                        List<CustomerEnity> customers = Customer_KHRWJH_KHMethod.GetUpdate(base.Request.QueryString["Rows"].ToString());
                        DataTable table = new DataTable();
                        table.Columns.Add("Id", typeof(int));
                        table.Columns.Add("KHMC", typeof(string));
                        table.Columns.Add("KHBH", typeof(string));
                        table.Columns.Add("DH", typeof(string));
                        table.Columns.Add("Email", typeof(string));
                        table.Columns.Add("FZR", typeof(string));
                        table.Columns.Add("ZXR", typeof(string));
                        table.Columns.Add("RWZT", typeof(string));
                        RowSelectionModel primary = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
                        foreach (CustomerEnity customer in customers)
                        {
                            // Each loaded customer id is also marked as selected in GridPanel1, so
                            // the picker grid reflects the saved list. The selection is pushed to
                            // the client by UpdateSelection after the store is bound.
                            primary.SelectedRows.Add(new SelectedRow(customer.Id));
                            DataRow row = table.NewRow();
                            row["Id"] = customer.Id;
                            row["KHMC"] = customer.KHMC;
                            row["KHBH"] = customer.KHBH;
                            row["DH"] = customer.DH;
                            row["Email"] = customer.Email;
                            row["FZR"] = customer.FZR;
                            row["ZXR"] = customer.FZR;
                            // Loaded customers get status "未处理" again, whatever status was stored
                            // with them.
                            row["RWZT"] = "未处理";
                            table.Rows.Add(row);
                        }
                        base.Session["Table"] = table;
                        this.Store3.DataSource = base.Session["Table"];
                        this.Store3.DataBind();
                        primary.UpdateSelection();
                    }
                }
                catch (Exception)
                {
                    //修改页面加载失败时提示，不改负责人
                    if (this.UpdateId.Text != "")
                    {
                        ExtNet.Msg.Alert("提示", "客户任务计划加载失败！").Show();
                        return;
                    }
                    this.FZR.SelectedItem.Value = base.User.Identity.Name;
                }
            }
        }

        /// <summary>
        /// Rebinds Store1 using whichever single filter ComboBox1 names. Store1_RefreshData calls
        /// it for paging and reloads, and KHShow_Click calls it before opening the picker.
        /// </summary>
        public void BindStore1()
        {
            // Each combo is read inside its own try, so an unselected combo yields "" instead of
            // stopping the search. All five are read even though only one is used.
            string valueString = "";
            try
            {
                valueString = this.cbCS.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                valueString = "";
            }
            string sourceValue = "";
            try
            {
                sourceValue = this.cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                sourceValue = "";
            }
            string statusValue = "";
            try
            {
                statusValue = this.cbKHZT.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                statusValue = "";
            }
            string levelValue = "";
            try
            {
                levelValue = this.cbKHJB.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                levelValue = "";
            }
            string industryValue = "";
            try
            {
                industryValue = this.cbHY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                industryValue = "";
            }
            string searchValue = "";
            try
            {
                searchValue = this.ComboBox1.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                searchValue = "";
            }
            // With no search type chosen the catch above gives "", which is not null. It reaches
            // the final else, which queries with every filter blank, including the hidInfo value.
            string searchType = searchValue;
            if (searchType != null)
            {
                if (!(searchType == "客户名称"))
                {
                    if (searchType == "电话")
                    {
                        // GetList1 takes its filters by position: the third is the phone text, the
                        // fourth city, fifth source, sixth level, seventh status, eighth industry,
                        // ninth and tenth the creation time range, and the last the hidInfo text.
                        // Each branch fills only its own slot and passes "" for the rest.
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", CommonMather.SafetyStr(this.txtDH.Text.Trim()), "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "城市")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", valueString, "", "", "", "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "客户来源")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", sourceValue, "", "", "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "客户级别")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", "", levelValue, "", "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "客户状态")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", "", "", statusValue, "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "行业")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", "", "", "", industryValue, "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "创建时间")
                    {
                        // The creation time search passes both ends of the range, start then end,
                        // trimmed and passed through SafetyStr like the other typed inputs.
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", "", "", "", "", CommonMather.SafetyStr(this.CJSJStart.Text.Trim()), CommonMather.SafetyStr(this.CJSJEnd.Text.Trim()), this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", "", "", "", "", "", "", "");
                        this.Store1.DataBind();
                    }
                    // Every non-name search type has already bound Store1 above, so returning here
                    // keeps the customer-name query below from running as well.
                    return;
                }
                // Customer name is the second positional filter of GetList1.
                this.Store1.DataSource = CustomerMethod.GetList1("", CommonMather.SafetyStr(this.txtKHMC.Text.Trim()), "", "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                this.Store1.DataBind();
            }
        }

        /// <summary>
        /// Called from the client with a mask shown while it runs and a 60 second timeout. The
        /// value argument is the JSON array of customer rows, each carrying at least Id and RWZT.
        /// </summary>
        [DirectMethod(Timeout=60000, Msg="<span style='font-size:12px'>正在保存中，请稍后...</span>", ShowMask=true)]
        public void Save(string value)
        {
            // An empty subject stops the save before any database call.
            if (CommonMather.SafetyStr(this.ZT.Text) == "")
            {
                ExtNet.Msg.Alert("提示", "主题不能为空！").Show();
            }
            else
            {
                try
                {
                    // Wrapping the incoming array as the "record" member of "records" lets
                    // Ext.Net's JSON to XML conversion produce one records/record node per
                    // customer. For example, [{Id:5,RWZT:"未处理"}] gives a record node whose Id
                    // child holds 5.
                    XmlNode root = JSON.DeserializeXmlNode("{records:{record:" + value + "}}");
                    // An empty array produces no text at all, which is read as no customers
                    // chosen, and nothing is written.
                    if (root.InnerText == "")
                    {
                        ExtNet.Msg.Alert("提示", "未选择客户！").Show();
                    }
                    else
                    {
                        // Counts the header write plus each customer link that reports a positive
                        // result. Any count above zero is reported as success, even if some
                        // customer links did not write.
                        int successCount = 0;
                        if (this.UpdateId.Text != "")
                        {
                            XmlNodeList records;
                            XmlNode record;
                            // In edit mode the header is updated first. Customer links are only
                            // written when that update reports at least one affected row, each one
                            // keyed by the existing plan id.
                            if (Customer_KHRWJHMethod.Update(this.ZT.Text.Trim(), CommonMather.SafetyStr(this.NR.Text.Trim()), this.FZR.SelectedItem.Value, this.UpdateId.Text) > 0)
                            {
                                successCount++;
                                records = root.SelectNodes("records/record");
                                foreach (XmlNode item in records)
                                {
                                    record = item;
                                    // Id and RWZT are read from each record's child nodes. A
                                    // record missing either child makes SelectSingleNode return
                                    // null and throws, which lands in the catch below.
                                    if (Customer_KHRWJHMethod.Add1(record.SelectSingleNode("Id").InnerXml, record.SelectSingleNode("RWZT").InnerXml, this.UpdateId.Text) > 0)
                                    {
                                        successCount++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Builds the new plan number by appending GetID's result to the fixed
                            // prefix. A result of 42, for example, gives "JH-00042". The same
                            // number is then used to link every customer to the new plan.
                            string planNo = "JH-000" + Customer_KHRWJHMethod.GetID();
                            XmlNodeList records;
                            XmlNode record;
                            // The current account from hidAccount is stored with the new plan
                            // alongside the selected owner.
                            if (Customer_KHRWJHMethod.Add(this.ZT.Text.Trim(), CommonMather.SafetyStr(this.NR.Text.Trim()), this.FZR.SelectedItem.Value, this.hidAccount.Value.ToString(), planNo) > 0)
                            {
                                successCount++;
                                records = root.SelectNodes("records/record");
                                foreach (XmlNode item in records)
                                {
                                    record = item;
                                    if (Customer_KHRWJHMethod.Add1(record.SelectSingleNode("Id").InnerXml, record.SelectSingleNode("RWZT").InnerXml, planNo) > 0)
                                    {
                                        successCount++;
                                    }
                                }
                            }
                        }
                        if (successCount > 0)
                        {
                            // The third argument is script run after the alert is closed; it hides
                            // the parent page's window with id Window5, which is how this page is
                            // dismissed after saving.
                            ExtNet.Msg.Alert("提示", "保存成功！", " var win = parent.Ext.getCmp('Window5');if (win) {win.hide();}").Show();
                        }
                        else
                        {
                            ExtNet.Msg.Alert("提示", "保存失败！").Show();
                        }
                    }
                }
                catch (Exception)
                {
                    ExtNet.Msg.Alert("提示", "未选择客户！").Show();
                }
            }
        }

        /// <summary>
        /// Fills the owner combo's store from UserInfoMethod.Get with both filters blank.
        /// </summary>
        public void BindSFZR()
        {
            this.SFZR.DataSource = UserInfoMethod.Get("", "");
            this.SFZR.DataBind();
        }

        /// <summary>
        /// Rereads the filters and rebinds Store1 like BindStore1. Here ComboBox1 is read without a
        /// try, and an unmatched search type binds nothing instead of running an unfiltered query.
        /// </summary>
        protected void SearchInfo_Click(object sender, DirectEventArgs e)
        {
            string valueString = "";
            try
            {
                valueString = this.cbCS.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                valueString = "";
            }
            string sourceValue = "";
            try
            {
                sourceValue = this.cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                sourceValue = "";
            }
            string statusValue = "";
            try
            {
                statusValue = this.cbKHZT.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                statusValue = "";
            }
            string levelValue = "";
            try
            {
                levelValue = this.cbKHJB.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                levelValue = "";
            }
            string industryValue = "";
            try
            {
                industryValue = this.cbHY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                industryValue = "";
            }
            // ComboBox1 is read directly here, so a combo with no selected item throws instead of
            // falling back to "".
            string searchType = this.ComboBox1.SelectedItem.Value.ToString();
            if (searchType != null)
            {
                if (!(searchType == "客户名称"))
                {
                    if (searchType == "电话")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", CommonMather.SafetyStr(this.txtDH.Text.Trim()), "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "城市")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", valueString, "", "", "", "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "客户来源")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", sourceValue, "", "", "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "客户级别")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", "", levelValue, "", "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "客户状态")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", "", "", statusValue, "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "行业")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", "", "", "", industryValue, "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "创建时间")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", "", "", "", "", CommonMather.SafetyStr(this.CJSJStart.Text.Trim()), CommonMather.SafetyStr(this.CJSJEnd.Text.Trim()), this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    // All non-name types return here, including types that matched no branch,
                    // which leaves Store1 as it was.
                    return;
                }
                this.Store1.DataSource = CustomerMethod.GetList1("", CommonMather.SafetyStr(this.txtKHMC.Text.Trim()), "", "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                this.Store1.DataBind();
            }
        }

        /// <summary>
        /// Client entry point for a search that carries extra filter text. It runs with a mask and
        /// a 60 second timeout.
        /// </summary>
        [DirectMethod(Timeout=60000, Msg="<span style='font-size:12px'>正在查询中，请稍后...</span>", ShowMask=true)]
        public void CXMethod(string Info)
        {
            // Storing Info first means this query and every later BindStore1 refresh, such as
            // paging, use the same filter text.
            this.hidInfo.Value = Info;
            string valueString = "";
            try
            {
                valueString = this.cbCS.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                valueString = "";
            }
            string sourceValue = "";
            try
            {
                sourceValue = this.cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                sourceValue = "";
            }
            string statusValue = "";
            try
            {
                statusValue = this.cbKHZT.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                statusValue = "";
            }
            string levelValue = "";
            try
            {
                levelValue = this.cbKHJB.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                levelValue = "";
            }
            string industryValue = "";
            try
            {
                industryValue = this.cbHY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                industryValue = "";
            }
            // As in SearchInfo_Click, the search type is read without a fallback, and an
            // unrecognised type leaves Store1 unchanged.
            string searchType = this.ComboBox1.SelectedItem.Value.ToString();
            if (searchType != null)
            {
                if (!(searchType == "客户名称"))
                {
                    if (searchType == "电话")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", CommonMather.SafetyStr(this.txtDH.Text.Trim()), "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "城市")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", valueString, "", "", "", "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "客户来源")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", sourceValue, "", "", "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "客户级别")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", "", levelValue, "", "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "客户状态")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", "", "", statusValue, "", "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "行业")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", "", "", "", industryValue, "", "", this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    else if (searchType == "创建时间")
                    {
                        this.Store1.DataSource = CustomerMethod.GetList1("", "", "", "", "", "", "", "", CommonMather.SafetyStr(this.CJSJStart.Text.Trim()), CommonMather.SafetyStr(this.CJSJEnd.Text.Trim()), this.hidInfo.Value.ToString());
                        this.Store1.DataBind();
                    }
                    return;
                }
                this.Store1.DataSource = CustomerMethod.GetList1("", CommonMather.SafetyStr(this.txtKHMC.Text.Trim()), "", "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                this.Store1.DataBind();
            }
        }

        /// <summary>
        /// Runs when the search type changes. It shows the one input that matches the type and
        /// hides every other input, so the visible field always matches the value BindStore1 will
        /// read. Where the input is a combo, its store is loaded here first.
        /// </summary>
        protected void Search_Change(object sender, DirectEventArgs e)
        {
            string searchType = this.ComboBox1.SelectedItem.Value.ToString();
            if (searchType != null)
            {
                if (!(searchType == "客户名称"))
                {
                    if (searchType == "电话")
                    {
                        this.txtDH.Show();
                        this.txtKHMC.Hidden = true;
                        this.Panel2.Hidden = true;
                        this.cbCS.Hidden = true;
                        this.cbKHLY.Hidden = true;
                        this.cbHY.Hidden = true;
                        this.cbKHZT.Hidden = true;
                        this.cbKHJB.Hidden = true;
                    }
                    else if (searchType == "城市")
                    {
                        // City options come from DQMethod.Get and are loaded only when city search
                        // is chosen, so cbCS has no items until this branch has run.
                        this.Store2.DataSource = DQMethod.Get();
                        this.Store2.DataBind();
                        this.cbCS.Show();
                        this.txtDH.Hidden = true;
                        this.Panel2.Hidden = true;
                        this.cbKHLY.Hidden = true;
                        this.txtKHMC.Hidden = true;
                        this.cbHY.Hidden = true;
                        this.cbKHZT.Hidden = true;
                        this.cbKHJB.Hidden = true;
                    }
                    else if (searchType == "客户来源")
                    {
                        // Source, level, status and industry options all come from FLMethod.Get,
                        // keyed by a category name passed as its first argument.
                        this.SKHLY.DataSource = FLMethod.Get("客户来源", "", "");
                        this.SKHLY.DataBind();
                        this.cbKHLY.Show();
                        this.txtDH.Hidden = true;
                        this.Panel2.Hidden = true;
                        this.txtKHMC.Hidden = true;
                        this.cbCS.Hidden = true;
                        this.cbHY.Hidden = true;
                        this.cbKHZT.Hidden = true;
                        this.cbKHJB.Hidden = true;
                    }
                    else if (searchType == "客户级别")
                    {
                        this.SKHJB.DataSource = FLMethod.Get("客户级别", "", "");
                        this.SKHJB.DataBind();
                        this.cbKHJB.Show();
                        this.txtDH.Hidden = true;
                        this.Panel2.Hidden = true;
                        this.txtKHMC.Hidden = true;
                        this.cbCS.Hidden = true;
                        this.cbKHLY.Hidden = true;
                        this.cbHY.Hidden = true;
                        this.cbKHZT.Hidden = true;
                    }
                    else if (searchType == "客户状态")
                    {
                        this.SKHZT.DataSource = FLMethod.Get("客户状态", "", "");
                        this.SKHZT.DataBind();
                        this.cbKHZT.Show();
                        this.txtDH.Hidden = true;
                        this.Panel2.Hidden = true;
                        this.txtKHMC.Hidden = true;
                        this.cbCS.Hidden = true;
                        this.cbKHJB.Hidden = true;
                        this.cbKHLY.Hidden = true;
                        this.cbHY.Hidden = true;
                    }
                    else if (searchType == "行业")
                    {
                        this.SHY.DataSource = FLMethod.Get("所属行业", "", "");
                        this.SHY.DataBind();
                        this.cbHY.Show();
                        this.txtDH.Hidden = true;
                        this.Panel2.Hidden = true;
                        this.txtKHMC.Hidden = true;
                        this.cbCS.Hidden = true;
                        this.cbKHJB.Hidden = true;
                        this.cbKHZT.Hidden = true;
                        this.cbKHLY.Hidden = true;
                    }
                    else if (searchType == "创建时间")
                    {
                        // Panel2 is shown only for the creation time search and hidden by every
                        // other branch.
                        this.Panel2.Show();
                        this.txtDH.Hidden = true;
                        this.txtKHMC.Hidden = true;
                        this.cbCS.Hidden = true;
                        this.cbKHJB.Hidden = true;
                        this.cbKHZT.Hidden = true;
                        this.cbKHLY.Hidden = true;
                        this.cbHY.Hidden = true;
                    }
                }
                else
                {
                    // Customer name search shows the free text field and hides every combo and the
                    // time panel.
                    this.txtKHMC.Show();
                    this.txtDH.Hidden = true;
                    this.Panel2.Hidden = true;
                    this.cbCS.Hidden = true;
                    this.cbKHLY.Hidden = true;
                    this.cbHY.Hidden = true;
                    this.cbKHZT.Hidden = true;
                    this.cbKHJB.Hidden = true;
                }
            }
        }

        /// <summary>
        /// Store1 asks the server for data on paging and reloads, and this handler answers by
        /// rerunning the current filter.
        /// </summary>
        protected void Store1_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            this.BindStore1();
        }
    }
}
