/*
 * Runs a CRM contacts page built on Ext.Net. It lists the signed-in user's own contacts and the
 * contacts shared with them, filters both lists, opens add and edit windows, deletes contacts,
 * imports from and exports to Excel, and shares contacts with other users. The account name
 * written to hidAccount on every request is passed to nearly every data call, so lists and writes
 * are scoped to that user. Filter values live in the page controls, and each search or refresh
 * handler reads all of them again, choosing Store1 or Store4 by the active tab. Sharing takes two
 * steps: GX_Click opens a user picker, then SaveGX_Click writes one share for each selected
 * contact and user pair.
 */
using System;
using COADAL.Common;
using System.Data;
using System.IO;
using Ext.Net;
using WorkFlowDAL.CustomerClass;
using WorkFlowDAL.Customer_LXRClass;
using WorkFlowDAL.Customer_GXClass;
using WorkFlowDAL.DepartmentClass;
using WorkFlowDAL.PostionClass;
using System.Xml.Xsl;
using System.Xml;
using WorkFlowDAL.UserInfoClass;
using WorkFlowDAL.FLClass;


namespace WorkFlow.CRMManger
{
    /// <summary>
    /// Page whose protected fields hold its Ext.Net controls; the handlers below run as Ext.Net
    /// direct events, store refreshes or client-callable direct methods.
    /// </summary>
    public class LXR : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ResourceManager ResourceManager1;
        protected Viewport Viewport1;
        protected Panel Panel5;
        /// <summary>
        /// Holds the grid rows sent from the client as JSON text. ToExcel builds the exported file
        /// from this value, not from its database query.
        /// </summary>
        protected Hidden GridData;
        /// <summary>
        /// Extra query text set by CXMethod and passed as the second argument of each list query,
        /// so later searches, tab switches and refreshes keep using it.
        /// </summary>
        protected Hidden hidInfo;
        protected ComboBox ComboBox1;
        protected TextField txtXM;
        protected TextField txtZWBM;
        protected TextField txtEmail;
        protected TextField txtBGDH;
        protected TextField txtSJ;
        protected ComboBox cbKHMC;
        protected Store Store2;
        protected ComboBox cbKHLY;
        protected Store SKHLY;
        protected Panel Panel2;
        protected TriggerField CJSJStart;
        protected TriggerField CJSJEnd;
        protected Button Button3;
        protected Button Button6;
        protected Button Button7;
        protected Button Button8;
        protected Button Button9;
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
        protected Button Button30;
        protected Button Button31;
        protected Panel Panel1;
        protected TabPanel TabPanel1;
        protected Panel Panel10;
        protected Toolbar Toolbar1;
        /// <summary>
        /// Login name of the current user, set again from User.Identity.Name on every request; it
        /// scopes every query, share and import on this page.
        /// </summary>
        protected Hidden hidAccount;
        protected Button Button4;
        protected Button btDelete;
        protected Button Button1;
        protected Button Button32;
        protected Button Button33;
        protected Button Button34;
        protected Button Button35;
        protected GridPanel GridPanel1;
        protected Store Store1;
        protected CheckboxSelectionModel CheckboxSelectionModel2;
        protected PagingToolbar PagingToolbar1;
        protected Panel Panel11;
        protected GridPanel GridPanel3;
        protected Store Store4;
        protected CheckboxSelectionModel CheckboxSelectionModel3;
        protected PagingToolbar PagingToolbar3;
        protected Window Window5;
        protected Window Window2;
        protected Panel Panel3;
        protected FileUploadField FileUploadField1;
        protected Button Button2;
        protected Button Button5;
        protected Window Window1;
        protected Panel PList;
        protected GridPanel GridPanel2;
        protected Toolbar Toolbar3;
        protected TextField txtXMSearch;
        protected ComboBox cbBMSearch;
        protected Store SBMSearch;
        protected ComboBox cbZWSearch;
        protected Store SZWSearch;
        protected Store Store3;
        protected CheckboxSelectionModel CheckboxSelectionModel1;
        protected PagingToolbar PagingToolbar2;
        protected Toolbar Toolbar2;
        protected Button Button36;
        protected Window CJLXJL;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set before anything else because every bind call below reads it.
            hidAccount.Value = User.Identity.Name;
            // The contact grid is filled only on the first full page load; Ajax calls and
            // postbacks rely on the grid the client already holds or on explicit rebinds.
            if (!X.IsAjaxRequest && !IsPostBack)
            {

                this.BindStore1();
            }
            
            
            // The customer store is rebound on every request, Ajax ones included, so the customer
            // filter always lists the current account's customers.
            Store2.DataSource = CustomerMethod.GetCustomerInfo(hidAccount.Value.ToString());
            Store2.DataBind();
            
        }
        /// <summary>
        /// Fills the department and position filters of the user picker with unfiltered lists,
        /// since both arguments are empty. Only GX_Click calls it, just before the picker opens.
        /// </summary>
        public void BindView()
        {
            this.SBMSearch.DataSource = DepartmentMethod.Get("", "");
            this.SBMSearch.DataBind();

            this.SZWSearch.DataSource =PostionMethod.Get("", "");
            this.SZWSearch.DataBind();
        }
        /// <summary>
        /// Same binding as in Page_Load; Search_Change calls it when the customer-name filter is
        /// chosen.
        /// </summary>
        public void BindStore2()
        {
            Store2.DataSource = CustomerMethod.GetCustomerInfo(hidAccount.Value.ToString());
            Store2.DataBind();
        }
        /// <summary>
        /// Loads the options of the source filter, passing the category name as the first argument;
        /// Search_Change calls it when that filter is chosen.
        /// </summary>
        public void BindSKHLY()
        {
            SKHLY.DataSource = FLMethod.Get("客户来源", "","");
            SKHLY.DataBind();
        }

        /// <summary>
        /// Lists the user's own contacts with every filter argument empty, so it ignores both the
        /// search fields and hidInfo. Handlers that must keep the filters call GetList themselves.
        /// </summary>
        public void BindStore1()
        {
            Store1.DataSource = Customer_LXRMethod.GetList(hidAccount.Value.ToString(),"", "", "", "", "", "", "", "","","");
            Store1.DataBind();
        }

        /// <summary>
        /// Paging or reloading the own-contacts grid goes through BindStore1, so it returns the
        /// list without the search filters.
        /// </summary>
        protected void Store1_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            this.BindStore1();
        }

        /// <summary>
        /// Handles grid row commands. The command name in ExtraParams picks the window, and the
        /// row's Id goes into that window's URL query. Any other command name does nothing.
        /// </summary>
        protected void Command(object sender, DirectEventArgs e)
        {

            if (e.ExtraParams["command"].ToString() == "Edit")
            {
                
                // Edit uses the same page as adding a contact, with the row Id added to the query;
                // the return keeps the second check from running.
                Window5.AutoLoad.Url = "~/CRMManger/LXR_Add.aspx?Account=" + hidAccount.Value.ToString() + "&Id=" + e.ExtraParams["Id"].ToString();
                Window5.Render();
                Window5.Show();
                return;
            }
            if (e.ExtraParams["command"].ToString() == "CJLXJL")
            {

                // Loads the page for adding a contact record, passing this contact's Id as LXRId.
                CJLXJL.AutoLoad.Url = "~/CRMManger/AddLXJL.aspx?Account=" + hidAccount.Value.ToString() + "&LXRId=" + e.ExtraParams["Id"].ToString();
                CJLXJL.Render();
                CJLXJL.Show();
            }
        }

        /// <summary>
        /// Called from the client when the edit window closes. The grid reloads first so saved
        /// changes appear, then the window hides; the reload does not apply the search filters.
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在关闭中，请稍后...</span>", Timeout = 60000)]
        public void Window5Close()
        {
            this.BindStore1();
            Window5.Hidden = true;
        }

        protected void AddLXR_Click(object sender, DirectEventArgs e)
        {
            // Same window and page as Edit, but the query carries no Id.
            Window5.AutoLoad.Url = "~/CRMManger/LXR_Add.aspx?Account=" + hidAccount.Value.ToString();
            Window5.Render();
            Window5.Show();
        }

        /// <summary>
        /// Deletes the selected own contacts one at a time. A contact for which
        /// Customer_GXMethod.CheckAdd with an empty second argument returns true is skipped, and
        /// count adds up each Delete return value. Example: three rows selected, one skipped, and
        /// two Delete calls returning 1 each give count 2 and the success message. If every row is
        /// skipped, count stays 0 and the message points to shared contacts.
        /// </summary>
        protected void Delete_Click(object sender, DirectEventArgs e)
        {
            // Reads the selection of GridPanel1, the own-contacts grid; the cast expects a row
            // selection model.
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;

            if (sm.SelectedRows.Count <= 0)
            {
                X.Msg.Alert("提示", "请先选择要删除的数据！").Show();
                return;
            }
            int count = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                if (!Customer_GXMethod.CheckAdd(row.RecordID, ""))
                {
                    count = count + Customer_LXRMethod.Delete(row.RecordID);
                }
            }

            if (count > 0)
            {
                this.BindStore1();
                X.Msg.Alert("提示", "删除成功！").Show();
            }
            else
            {
                X.Msg.Alert("提示", "删除失败,可能所选删除联系人中有共享联系人！").Show();
            }
        }

        /// <summary>
        /// Opens the import window holding the upload field.
        /// </summary>
        protected void DR_Click(object sender, DirectEventArgs e)
        {
            this.Window2.Show();
        }

        protected void btClose1_Click(object sender, DirectEventArgs e)
        {
            this.Window2.Hidden = true;
        }

        /// <summary>
        /// Imports contacts from an uploaded .xls sheet. Each row becomes one contact after three
        /// name lookups, a duplicate check and an Add call. Only the number of rows added decides
        /// which message is shown.
        /// </summary>
        protected void btDR1_Click(object sender, DirectEventArgs e)
        {
            // The suffix test runs before HasFile and is case-sensitive, so a file name ending in
            // .XLS is refused.
            if (!this.FileUploadField1.FileName.EndsWith(".xls"))
            {
                X.Msg.Alert("提示", "只能导入Excel格式的文件，格式后缀为.xls！").Show();
                return;
            }
            if (this.FileUploadField1.HasFile)
            {
                int count = 0;
                // The bytes are read once and wrapped in a new MemoryStream for each ExcelRender
                // call, so each call starts reading at position zero.
                byte[] fileBytes = this.FileUploadField1.FileBytes;
                if (ExcelRender.HasData(new MemoryStream(fileBytes)))
                {
                    DataTable dt = ExcelRender.RenderFromExcel(new MemoryStream(fileBytes), 0, 0);
                    foreach (DataRow row in dt.Rows)
                    {
                        // Columns 4, 11 and 9 hold display names that are turned into a customer
                        // id, a login account and a source id within the source category. Every
                        // other column from 0 to 14 goes through SafetyStr and is passed as read.
                        string CustomerId=CustomerMethod.GetId(COADAL.Common.CommonMather.SafetyStr(row[4].ToString())) ;
                        string CreateAccount=UserInfoMethod.GetLoginAccount( COADAL.Common.CommonMather.SafetyStr(row[11].ToString()));
                        string LYId=FLMethod.GetId(COADAL.Common.CommonMather.SafetyStr(row[9].ToString()), "客户来源");
                        // A row is imported only when all three lookups return non-empty strings;
                        // otherwise it is skipped without a message.
                        if (CustomerId!="" && CreateAccount!="" && LYId!="")
                        {
                            // Rows for which CheckAdd returns true are skipped. Add then receives
                            // the same fifteen values in the same order.
                            if(!Customer_LXRMethod.CheckAdd(COADAL.Common.CommonMather.SafetyStr(row[0].ToString()),COADAL.Common.CommonMather.SafetyStr(row[1].ToString()),COADAL.Common.CommonMather.SafetyStr(row[2].ToString()),COADAL.Common.CommonMather.SafetyStr(row[3].ToString()),CustomerId,COADAL.Common.CommonMather.SafetyStr(row[5].ToString()),COADAL.Common.CommonMather.SafetyStr(row[6].ToString()),COADAL.Common.CommonMather.SafetyStr(row[7].ToString()),COADAL.Common.CommonMather.SafetyStr(row[8].ToString()),LYId,COADAL.Common.CommonMather.SafetyStr(row[10].ToString()),CreateAccount,COADAL.Common.CommonMather.SafetyStr(row[12].ToString()),COADAL.Common.CommonMather.SafetyStr(row[13].ToString()),COADAL.Common.CommonMather.SafetyStr(row[14].ToString())))
                            {
                                if (Customer_LXRMethod.Add(COADAL.Common.CommonMather.SafetyStr(row[0].ToString()), COADAL.Common.CommonMather.SafetyStr(row[1].ToString()), COADAL.Common.CommonMather.SafetyStr(row[2].ToString()), COADAL.Common.CommonMather.SafetyStr(row[3].ToString()), CustomerId, COADAL.Common.CommonMather.SafetyStr(row[5].ToString()), COADAL.Common.CommonMather.SafetyStr(row[6].ToString()), COADAL.Common.CommonMather.SafetyStr(row[7].ToString()), COADAL.Common.CommonMather.SafetyStr(row[8].ToString()), LYId, COADAL.Common.CommonMather.SafetyStr(row[10].ToString()), CreateAccount, COADAL.Common.CommonMather.SafetyStr(row[12].ToString()),COADAL.Common.CommonMather.SafetyStr(row[13].ToString()), COADAL.Common.CommonMather.SafetyStr(row[14].ToString())) > 0)
                                {
                                    // count includes only rows where Add returned a positive
                                    // value.
                                    count = count + 1;
                                }
                            }
                        }
                      
                    }
                    // One added row is enough for the success path, which clears the upload field,
                    // reloads the grid and closes the window. If no row was added, the window
                    // stays open with a failure message.
                    if (count > 0)
                    {
                        this.FileUploadField1.Reset();
                        this.BindStore1();
                        X.Msg.Alert("提示", "导入成功！").Show();
                        this.Window2.Hidden = true;
                    }
                    else
                    {
                        X.Msg.Alert("提示", "导入失败！").Show();
                    }
                }
                else
                {
                    X.Msg.Alert("提示", "没有数据！").Show();
                }
               
            }
        }

        /// <summary>
        /// Sends the import template as a file download. If the template file is missing, reading
        /// its Length throws, and the catch shows a no-template message.
        /// </summary>
        protected void XZ_Click(object sender, DirectEventArgs e)
        {
            try
            {
                FileInfo file = new FileInfo(Server.MapPath("~/CRMManger/DRMBFile/Contacts.xls"));
                Response.Clear();
                Response.ClearHeaders();
                // With buffering off and Content-Length set, the file streams directly to the
                // client. End stops the rest of the page from writing into the download.
                Response.Buffer = false;
                Response.ContentType = "application/octet-stream";
                Response.AppendHeader("Content-Disposition", "attachment;filename=" + System.Web.HttpUtility.UrlEncode(file.Name, System.Text.Encoding.UTF8));
                Response.AppendHeader("Content-Length", file.Length.ToString());
                Response.WriteFile(file.FullName);
                Response.Flush();
                Response.End();
            }
            catch
            {
                X.Msg.Alert("提示", "无模板可供下载！").Show();
            }
        }

        protected void SearchInfo_Click(object sender, DirectEventArgs e)
        {
            // Tab index 0 queries own contacts into Store1, and index 1 queries shared contacts
            // into Store4. Every filter field is read whether it is visible or not, so a value
            // typed before its field was hidden still filters.
            if (TabPanel1.ActiveTabIndex == 0)
            {
                string SKHMC = "";
                try
                {
                    // When no item is chosen, this read throws and the filter falls back to an
                    // empty string; the same pattern repeats in every handler below.
                    SKHMC = cbKHMC.SelectedItem.Value.ToString();
                }
                catch
                {
                    SKHMC = "";
                }
                string LY = "";
                try
                {
                    LY = cbKHLY.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {

                    LY = "";
                }
                // Argument order is account, hidInfo, name, position, customer, email, office
                // phone, mobile, source, start time and end time. GetList_GX and GetDataTable take
                // the same order.
                Store1.DataSource = Customer_LXRMethod.GetList(hidAccount.Value.ToString(),hidInfo.Value.ToString(), CommonMather.SafetyStr(txtXM.Text), CommonMather.SafetyStr(txtZWBM.Text), SKHMC, CommonMather.SafetyStr(txtEmail.Text), CommonMather.SafetyStr(txtBGDH.Text), CommonMather.SafetyStr(txtSJ.Text) ,LY,CommonMather.SafetyStr(CJSJStart.Text.Trim()),CommonMather.SafetyStr(CJSJEnd.Text.Trim()));
                Store1.DataBind();
                return;
            }
            if (TabPanel1.ActiveTabIndex == 1)
            {
                string SKHMC = "";
                try
                {
                    SKHMC = cbKHMC.SelectedItem.Value.ToString();
                }
                catch
                {
                    SKHMC = "";
                }
                string LY = "";
                try
                {
                    LY = cbKHLY.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {

                    LY = "";
                }
                Store4.DataSource = Customer_LXRMethod.GetList_GX(hidAccount.Value.ToString(),hidInfo.Value.ToString(), CommonMather.SafetyStr(txtXM.Text), CommonMather.SafetyStr(txtZWBM.Text), SKHMC, CommonMather.SafetyStr(txtEmail.Text), CommonMather.SafetyStr(txtBGDH.Text), CommonMather.SafetyStr(txtSJ.Text), LY, CommonMather.SafetyStr(CJSJStart.Text.Trim()),CommonMather.SafetyStr(CJSJEnd.Text.Trim()));
                Store4.DataBind();

            }
            
        }
        /// <summary>
        /// Client-callable search that first stores Info in hidInfo, then runs the same tab-based
        /// query as SearchInfo_Click. Because hidInfo keeps its value, later searches and refreshes
        /// use it too.
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void CXMethod(string Info)
        {
            this.hidInfo.Value = Info;
            if (TabPanel1.ActiveTabIndex==0)
            {
                string SKHMC = "";
                try
                {
                    SKHMC = cbKHMC.SelectedItem.Value.ToString();
                }
                catch
                {
                    SKHMC = "";
                }
                string LY = "";
                try
                {
                    LY = cbKHLY.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {

                    LY = "";
                }
                Store1.DataSource = Customer_LXRMethod.GetList(hidAccount.Value.ToString(), hidInfo.Value.ToString(), CommonMather.SafetyStr(txtXM.Text), CommonMather.SafetyStr(txtZWBM.Text), SKHMC, CommonMather.SafetyStr(txtEmail.Text), CommonMather.SafetyStr(txtBGDH.Text), CommonMather.SafetyStr(txtSJ.Text), LY, CommonMather.SafetyStr(CJSJStart.Text.Trim()),CommonMather.SafetyStr(CJSJEnd.Text.Trim()));
                Store1.DataBind();
                return;
            }
            if (TabPanel1.ActiveTabIndex == 1)
            {
                string SKHMC = "";
                try
                {
                    SKHMC = cbKHMC.SelectedItem.Value.ToString();
                }
                catch
                {
                    SKHMC = "";
                }
                string LY = "";
                try
                {
                    LY = cbKHLY.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {

                    LY = "";
                }
                Store4.DataSource = Customer_LXRMethod.GetList_GX(hidAccount.Value.ToString(), hidInfo.Value.ToString(), CommonMather.SafetyStr(txtXM.Text), CommonMather.SafetyStr(txtZWBM.Text), SKHMC, CommonMather.SafetyStr(txtEmail.Text), CommonMather.SafetyStr(txtBGDH.Text), CommonMather.SafetyStr(txtSJ.Text), LY, CommonMather.SafetyStr(CJSJStart.Text.Trim()),CommonMather.SafetyStr(CJSJEnd.Text.Trim()));
                Store4.DataBind();
            }

           
        }

        /// <summary>
        /// Exports contacts to Excel. GetDataTable with the current filters only checks that at
        /// least one matching row exists. The file content itself is built from the JSON in
        /// GridData.
        /// </summary>
        protected void ToExcel(object sender, EventArgs e)
        {
            string SKHMC = "";
            try
            {
                SKHMC = cbKHMC.SelectedItem.Value.ToString();
            }
            catch
            {
                SKHMC = "";
            }
            string LY = "";
            try
            {
                LY = cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {

                LY = "";
            }




            DataTable data = Customer_LXRMethod.GetDataTable(hidAccount.Value.ToString(),hidInfo.Value.ToString(), CommonMather.SafetyStr(txtXM.Text), CommonMather.SafetyStr(txtZWBM.Text), SKHMC, CommonMather.SafetyStr(txtEmail.Text), CommonMather.SafetyStr(txtBGDH.Text), CommonMather.SafetyStr(txtSJ.Text), LY, CommonMather.SafetyStr(CJSJStart.Text.Trim()),CommonMather.SafetyStr(CJSJEnd.Text.Trim()));

            if (data.Rows.Count > 0)
            {
                #region 模块数据
                // Plain substring replacements across the entire JSON text rename the field keys
                // to the column titles used in the exported file.
                string ca = GridData.Value.ToString().Replace("XM", "姓名").Replace("ZWBM", "职位").Replace("KHMC", "客户名称").Replace("Email", "Email").Replace("BGDH", "办公电话").Replace("SJ", "手机").Replace("KHLY", "客户来源").Replace("FZR", "负责人").Replace("GX", "是否共享");
                #endregion

                #region 判断是否选择导出数据
                // An empty JSON array means the client sent no rows to export.
                if (ca.Trim() == "[]")
                {
                    Response.Redirect("LXR.aspx?Account=" + hidAccount.Value.ToString());
                    MessageBoxButtonsConfig but = new MessageBoxButtonsConfig();
                    but.Ok = new MessageBoxButtonConfig
                    {
                        Text = "<span style='font-size:12px'>确定</span>"
                    };
                    X.Msg.Alert("提示", "无数据可以导出！", but).Show();
                    return;
                }
                #endregion

                // Ext.Net converts the JSON records to XML, and Excel.xsl beside this page
                // transforms that XML directly into the response stream.
                StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(ca, null);

                XmlNode xml = eSubmit.Xml;
                Response.Clear();
                Response.ContentType = "application/vnd.ms-excel";
                // The file name is the current date in yyyy-MM-dd form, then a space, then
                // Contacts.xls.
                Response.AddHeader("Content-Disposition", "attachment; filename=" + DateTime.Now.ToString("yyyy-MM-dd ") + "Contacts.xls");
                XslCompiledTransform xtExcel = new XslCompiledTransform();
                xtExcel.Load(Server.MapPath("Excel.xsl"));
                xtExcel.Transform(xml, null, Response.OutputStream);
                Response.End();
            }
            else
            {
                // Reached when the filtered query returns no rows.
                MessageBoxButtonsConfig but = new MessageBoxButtonsConfig();
                but.Ok = new MessageBoxButtonConfig
                {
                    Text = "<span style='font-size:12px'>确定</span>"
                };
                X.Msg.Alert("提示", "无数据可以导出！", but).Show();
            }
        }

        protected void Search_Change(object sender, DirectEventArgs e)
        {
            // Shows only the filter field that matches the chosen search type and hides the
            // others. The customer and source choices load their option lists first. A value
            // matching no case leaves every field as it was.
            switch (ComboBox1.SelectedItem.Value.ToString())
            {
                case "姓名":
                    this.txtXM.Show();
                    this.txtZWBM.Hidden = true;
                    this.cbKHMC.Hidden = true;
                    this.txtEmail.Hidden = true;
                    this.txtBGDH.Hidden = true;
                    this.txtSJ.Hidden = true;
                    this.cbKHLY.Hidden = true;
                    this.Panel2.Hidden = true;
                    break;
                case "职位/部门":
                    this.txtXM.Hidden = true;
                    this.txtZWBM.Show();
                    this.cbKHMC.Hidden = true;
                    this.txtEmail.Hidden = true;
                    this.txtBGDH.Hidden=true;
                    this.txtSJ.Hidden=true;
                    this.cbKHLY.Hidden = true;
                    this.Panel2.Hidden=true;
                    break;
                case "客户名称":
                    BindStore2();
                    this.txtXM.Hidden = true;
                    this.txtZWBM.Hidden = true;
                    this.cbKHMC.Show();
                    this.txtEmail.Hidden = true;
                    this.txtBGDH.Hidden = true;
                    this.txtSJ.Hidden = true;
                    this.cbKHLY.Hidden = true;
                    this.Panel2.Hidden = true;
                    break;
                case "Email":
                    this.txtXM.Hidden = true;
                    this.txtZWBM.Hidden = true;
                    this.cbKHMC.Hidden = true;
                    this.txtEmail.Show();
                    this.txtBGDH.Hidden = true;
                    this.txtSJ.Hidden = true;
                    this.cbKHLY.Hidden = true;
                    this.Panel2.Hidden = true;
                    break;
                case "办公电话":
                    this.txtXM.Hidden = true;
                    this.txtZWBM.Hidden = true;
                    this.cbKHMC.Hidden = true;
                    this.txtEmail.Hidden = true;
                    this.txtBGDH.Show();
                    this.txtSJ.Hidden = true;
                    this.cbKHLY.Hidden = true;
                    this.Panel2.Hidden = true;
                    break;
                case "手机":
                    this.txtXM.Hidden = true;
                    this.txtZWBM.Hidden = true;
                    this.cbKHMC.Hidden = true;
                    this.txtEmail.Hidden = true;
                    this.txtBGDH.Hidden = true;
                    this.txtSJ.Show();
                    this.cbKHLY.Hidden = true;
                    this.Panel2.Hidden=true;
                    break;
                case "客户来源":
                    BindSKHLY();
                    this.txtXM.Hidden = true;
                    this.txtZWBM.Hidden = true;
                    this.cbKHMC.Hidden = true;
                    this.txtEmail.Hidden = true;
                    this.txtBGDH.Hidden = true;
                    this.txtSJ.Hidden = true;
                    this.cbKHLY.Show();
                    this.Panel2.Hidden = true;
                    break;
                case "创建时间":
                    this.txtXM.Hidden = true;
                    this.txtZWBM.Hidden = true;
                    this.cbKHMC.Hidden = true;
                    this.txtEmail.Hidden = true;
                    this.txtBGDH.Hidden = true;
                    this.txtSJ.Hidden = true;
                    this.cbKHLY.Hidden = true;
                    // Panel2 is shown only in the creation-time case and hidden in every other
                    // case.
                    this.Panel2.Show();
                    break;
            }
        }
        /// <summary>
        /// Fills the user picker from UserInfoMethod.GetNotMe using the account, the trimmed name
        /// text and the chosen department and position. A null selection becomes an empty string
        /// instead of throwing.
        /// </summary>
        public void BindStore3()
        {
            Store3.DataSource = UserInfoMethod.GetNotMe(hidAccount.Value.ToString(),CommonMather.SafetyStr(txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value, cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value);
            Store3.DataBind();
        }
        /// <summary>
        /// Reloads the grid of the tab that is now active, keeping the current filters and hidInfo,
        /// with the same logic as SearchInfo_Click.
        /// </summary>
        protected void ChageTab_Click(object sender, DirectEventArgs e)
        {
            if (TabPanel1.ActiveTabIndex == 0)
            {
                string SKHMC = "";
                try
                {
                    SKHMC = cbKHMC.SelectedItem.Value.ToString();
                }
                catch
                {
                    SKHMC = "";
                }
                string LY = "";
                try
                {
                    LY = cbKHLY.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {

                    LY = "";
                }
                Store1.DataSource = Customer_LXRMethod.GetList(hidAccount.Value.ToString(), hidInfo.Value.ToString(), CommonMather.SafetyStr(txtXM.Text), CommonMather.SafetyStr(txtZWBM.Text), SKHMC, CommonMather.SafetyStr(txtEmail.Text), CommonMather.SafetyStr(txtBGDH.Text), CommonMather.SafetyStr(txtSJ.Text), LY, CommonMather.SafetyStr(CJSJStart.Text.Trim()),CommonMather.SafetyStr(CJSJEnd.Text.Trim()));
                Store1.DataBind();
                return;
            }
            if (TabPanel1.ActiveTabIndex == 1)
            {

                string SKHMC = "";
                try
                {
                    SKHMC = cbKHMC.SelectedItem.Value.ToString();
                }
                catch
                {
                    SKHMC = "";
                }
                string LY = "";
                try
                {
                    LY = cbKHLY.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {

                    LY = "";
                }
                Store4.DataSource = Customer_LXRMethod.GetList_GX(hidAccount.Value.ToString(), hidInfo.Value.ToString(), CommonMather.SafetyStr(txtXM.Text), CommonMather.SafetyStr(txtZWBM.Text), SKHMC, CommonMather.SafetyStr(txtEmail.Text), CommonMather.SafetyStr(txtBGDH.Text), CommonMather.SafetyStr(txtSJ.Text), LY, CommonMather.SafetyStr(CJSJStart.Text.Trim()),CommonMather.SafetyStr(CJSJEnd.Text.Trim()));
                Store4.DataBind();
            }
        }

        /// <summary>
        /// Paging or reloading the shared-contacts grid keeps every filter and hidInfo, unlike
        /// Store1_RefreshData.
        /// </summary>
        protected void Store4_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            string SKHMC = "";
            try
            {
                SKHMC = cbKHMC.SelectedItem.Value.ToString();
            }
            catch
            {
                SKHMC = "";
            }
            string LY = "";
            try
            {
                LY = cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {

                LY = "";
            }
            
            this.Store4.DataSource = Customer_LXRMethod.GetList_GX(hidAccount.Value.ToString(), hidInfo.Value.ToString(), CommonMather.SafetyStr(txtXM.Text), CommonMather.SafetyStr(txtZWBM.Text), SKHMC, CommonMather.SafetyStr(txtEmail.Text), CommonMather.SafetyStr(txtBGDH.Text), CommonMather.SafetyStr(txtSJ.Text), LY, CommonMather.SafetyStr(CJSJStart.Text.Trim()),CommonMather.SafetyStr(CJSJEnd.Text.Trim()));
            this.Store4.DataBind();
        }

        /// <summary>
        /// Paging the user picker rereads its three filter controls through BindStore3.
        /// </summary>
        protected void Store3_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            this.BindStore3();
        }

        /// <summary>
        /// XMSearch, BMSearch and ZWSearch all rebind the picker from all three filter controls, so
        /// any of them gives the same query.
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void XMSearch()
        {
            this.BindStore3();
        }

        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void BMSearch()
        {
            this.BindStore3();
        }

        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void ZWSearch()
        {
            this.BindStore3();
        }

        /// <summary>
        /// Opens the user picker only when contacts are selected. That selection stays on
        /// GridPanel1, and SaveGX_Click reads it again when saving.
        /// </summary>
        protected void GX_Click(object sender, DirectEventArgs e)
        {
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;

            if (sm.SelectedRows.Count <= 0)
            {
                X.Msg.Alert("提示", "请选择共享的联系人！").Show();
                return;
            }

            this.BindView();

       
            this.BindStore3();
            this.Window1.Show();
        }

        /// <summary>
        /// Removes the share records of each selected contact for the current account. count rises
        /// by one for each removal and falls by one for each miss. Example: three rows selected
        /// with one removed gives count 1 - 2 = -1, so the failure message shows. Success needs
        /// more removals than misses.
        /// </summary>
        protected void QXGX_Click(object sender, DirectEventArgs e)
        {
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;

            if (sm.SelectedRows.Count <= 0)
            {
                X.Msg.Alert("提示", "请选择取消共享的联系人！").Show();
                return;
            }
            int count = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {

                if (Customer_GXMethod.Delete(row.RecordID, hidAccount.Value.ToString()) > 0)
                {
                    count = count + 1;
                }
                else
                {
                    count = count - 1;
                }
            }

            if (count > 0)
            {
                this.BindStore1();
                X.Msg.Alert("提示", "取消共享成功！").Show();
            }
            else
            {
                X.Msg.Alert("提示", "只有设置共享的人员才能取消共享！").Show();
            }
        }

        /// <summary>
        /// Writes a share, tagged with the type 联系人, for every pair of a contact selected in
        /// GridPanel1 and a user selected in GridPanel2. Pairs for which CheckAdd returns true are
        /// skipped. Only an empty user selection is rejected up front; with no contacts selected
        /// the loops do nothing and count stays 0.
        /// </summary>
        protected void SaveGX_Click(object sender, DirectEventArgs e)
        {
            int count = 0;
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;

            RowSelectionModel sm2 = this.GridPanel2.SelectionModel.Primary as RowSelectionModel;

            if (sm2.SelectedRows.Count <= 0)
            {
                X.Msg.Alert("提示", "请选择共享人员！").Show();
                return;
            }
            foreach (SelectedRow row in sm.SelectedRows)
            {
                foreach (SelectedRow row2 in sm2.SelectedRows)
                {
                    if (!Customer_GXMethod.CheckAdd(row.RecordID, row2.RecordID))
                    {
                        // Example: two contacts and three users make six pairs. If one pair
                        // already exists and four of the five adds succeed, count is 4 - 1 = 3 and
                        // the save reports success.
                        if (Customer_GXMethod.Add(row.RecordID, row2.RecordID, hidAccount.Value.ToString(), "联系人") > 0)
                        {
                            count = count + 1;
                        }
                        else
                        {
                            count = count - 1;
                        }
                    }
                }
            }

            // A count of 0 covers both nothing new to add and equal successes and failures. Either
            // way the picker stays open with a failure message.
            if (count > 0)
            {
                this.BindStore1();
                this.Window1.Hidden = true;
                X.Msg.Alert("提示", "保存成功！").Show();
            }
            else
            {
                X.Msg.Alert("提示", "保存失败！").Show();
            }
        }
    }
}
