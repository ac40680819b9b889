/*
 * Lists, filters, exports, imports and shares customer records for the signed-in account on an
 * Ext.Net page. Page_Load stores the login name in hidAccount, and every data call below passes it
 * as its first argument. Store1 feeds the own-customer grid on tab 0 and Store4 the shared grid on
 * tab 1. Both are filtered by the one field chosen in ComboBox1 plus the free text kept in
 * hidInfo, which CXMethod sets. Sharing takes two steps: GX_Click fills the user picker in Window1
 * (Store3), then SaveGX_Click pairs each selected customer in GridPanel1 with each selected user
 * in GridPanel2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Text;
using COADAL.Common;
using WorkFlowDAL.Customer_GXClass;
using WorkFlowDAL.CustomerClass;
using WorkFlowDAL.FLClass;
using System.IO;
using System.Data.SqlClient;
using Ext.Net;
using System.Xml.Xsl;
using System.Xml;
using WorkFlowDAL.DepartmentClass;
using WorkFlowDAL.PostionClass;
using WorkFlowDAL.DQClass;
using WorkFlowDAL.UserInfoClass;
namespace WorkFlow.CRMManger
{
    public partial class AddCustomer : System.Web.UI.Page
    {
        /// <summary>
        /// hidAccount is set on every request, Ajax ones included, so any handler that reads it
        /// later sees the current login name. The grid is only bound on the first full page load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //当前登录账户
            hidAccount.Value = User.Identity.Name;
            // X.IsAjaxRequest is true for DirectEvents and DirectMethods. Skipping those requests,
            // and postbacks, keeps a button click from querying the customer list an extra time
            // before its own handler rebinds it.
            if (!Ext.Net.X.IsAjaxRequest && !IsPostBack)
            {
                //绑定列表
               
                BindStore1();
               
              
               
            }

        }
        #region 请求岗位的信息
        /// <summary>
        /// Store3 raises this when the client asks it to reload, for example when paging the user
        /// picker. It re-runs the same query from whatever the three picker filters hold now.
        /// </summary>
        protected void Store3_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            BindStore3();
        }
        #endregion
        #region 选择共享人员
        /// <summary>
        /// Client script can call this and the two methods below. Each one re-runs BindStore3,
        /// which reads the name text, the department and the position together, so all three
        /// filters apply whichever one changed. The attribute shows a loading mask and allows up to
        /// 60000 ms.
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void XMSearch()
        {
            BindStore3();
        }

        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void BMSearch()
        {
            BindStore3();
        }
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void ZWSearch()
        {
            BindStore3();
        }
        /// <summary>
        /// Fills the user picker by passing GetNotMe the current account, the name text run through
        /// SafetyStr, and the department and position values. For example, an empty name,
        /// department "D1" and no position give GetNotMe(account, "", "D1", "").
        /// </summary>
        public void BindStore3()
        {
            // SelectedItem.Value is null when a combo has nothing picked, and the conditional
            // turns that into "" so the query receives an empty filter rather than null.
            Store3.DataSource = UserInfoMethod.GetNotMe(this.hidAccount.Value.ToString(), CommonMather.SafetyStr(this.txtXMSearch.Text.Trim()),
                cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value, cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value);
            Store3.DataBind();

        }
        #endregion
        #region 绑定列表方法
        /// <summary>
        /// Binds the own-customer grid. It reads every filter combo, then lets ComboBox1's value
        /// choose a single branch, so only the matching filter reaches GetList1 and the other
        /// positions get "". Arguments run: account, name, phone, city, source, level, status,
        /// industry, start, end, info. With ComboBox1 set to "城市" and cbCS set to "5", the call is
        /// GetList1(account, "", "", "5", "", "", "", "", "", "", info).
        /// </summary>
        public void BindStore1()
        {
            String City = "";
            // ToString on a null SelectedItem.Value throws NullReferenceException. Each try/catch
            // in this pattern turns an unpicked combo into "" instead of an error.
            try
            {
                City = cbCS.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                City = "";
            }
            String LX = "";
            try
            {
                LX = cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                LX = "";
            }
            String ZT = "";
            try
            {
                ZT = cbKHZT.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                ZT = "";
            }
            String JB = "";
            try
            {
                JB = cbKHJB.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                JB = "";
            }
            String HY = "";
            try
            {
                HY = cbHY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                HY = "";
            }
            // Here the filter-field choice is also read inside a try, so a ComboBox1 with nothing
            // picked lands in the default branch.
            String SXZD = "";
            try
            {
                SXZD = ComboBox1.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                SXZD = "";
            }
            // Each case string must equal a ComboBox1 item value exactly. Adding a filter field
            // means adding a case here and in every handler below that repeats this switch.
            switch (SXZD)
            {
                case "客户名称":
                    // Name and phone come from free-text fields. They are trimmed and passed
                    // through SafetyStr before going to the query.
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), CommonMather.SafetyStr(this.txtKHMC.Text.Trim()), "", "", "", "", "", "", "", "",this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "电话":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", CommonMather.SafetyStr(this.txtDH.Text.Trim()), "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "城市":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", City, "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "客户来源":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", LX, "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "客户级别":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", JB, "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "客户状态":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", ZT, "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "行业":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", "", HY, "", "" , this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                // Both ends of the creation-time range come from CJSJStart and CJSJEnd. An empty
                // field is passed as "".
                case "创建时间":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", CommonMather.SafetyStr(this.CJSJStart.Text.Trim()), CommonMather.SafetyStr(this.CJSJEnd.Text.Trim()), this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                // With no recognised filter field, every filter is "" and the info argument is ""
                // as well, unlike the other branches, which pass hidInfo.
                default:
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", "", "", "");
                    this.Store1.DataBind();
                    break;
            }
        }
        #endregion
        #region 刷新列表
        /// <summary>
        /// Store1 raises this on a client-side reload such as paging. Rebinding from the current
        /// filters keeps every page consistent with the active search.
        /// </summary>
        protected void Store1_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            BindStore1();

        }

        #endregion

        /// <summary>
        /// Reloads the shared grid from GetList_GX, with the same argument order as GetList1.
        /// Unlike BindStore1, the switch has no default branch, so a ComboBox1 value that matches
        /// no case leaves Store4 not rebound.
        /// </summary>
        protected void Store4_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {

            String City = "";
            try
            {
                City = cbCS.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                City = "";
            }
            String LX = "";
            try
            {
                LX = cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                LX = "";
            }
            String ZT = "";
            try
            {
                ZT = cbKHZT.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                ZT = "";
            }
            String JB = "";
            try
            {
                JB = cbKHJB.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                JB = "";
            }
            String HY = "";
            try
            {
                HY = cbHY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                HY = "";
            }
            // The filter field is read without a try here. Its value picks the branch below.
            String SXZD = this.ComboBox1.SelectedItem.Value.ToString();
            switch (SXZD)
            {
                case "客户名称":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), CommonMather.SafetyStr(this.txtKHMC.Text.Trim()), "", "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "电话":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", CommonMather.SafetyStr(this.txtDH.Text.Trim()), "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "城市":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", City, "", "", "", "", "", "" , this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "客户来源":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", LX, "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "客户级别":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", JB, "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "客户状态":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", ZT, "", "", "" , this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "行业":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", "", HY, "", "" , this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "创建时间":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", CommonMather.SafetyStr(this.CJSJStart.Text.Trim()), CommonMather.SafetyStr(this.CJSJEnd.Text.Trim()), this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
            }
        }
       
        //关闭客户窗口
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在关闭中，请稍后...</span>", Timeout = 60000)]
        public void Window5Close()
        {
            BindStore1();
            Window5.Hidden = true;
        }
        #region 下载模板
        /// <summary>
        /// Sends the import template Customer.xls from ~/CRMManger/DRMBFile as a download. The file
        /// name is URL-encoded as UTF-8 so non-ASCII names survive the Content-Disposition header,
        /// and Content-Length comes from FileInfo.Length.
        /// </summary>
        protected void XZ_Click(object sender, DirectEventArgs e)
        {
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(Server.MapPath("~/CRMManger/DRMBFile/Customer.xls"));
                Response.Clear();
                Response.ClearHeaders();
                // With buffering off, output goes to the client as it is written rather than being
                // held until the request ends.
                Response.Buffer = false;
                Response.ContentType = "application/octet-stream";
                Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fi.Name, System.Text.Encoding.UTF8));
                Response.AppendHeader("Content-Length", fi.Length.ToString());

                Response.WriteFile(fi.FullName);
                Response.Flush();
                Response.End();
            }
            catch (Exception)
            {
                // Any exception in the block ends here with the no-template alert, including
                // FileNotFoundException from FileInfo.Length when the file is absent.
                Ext.Net.X.Msg.Alert("提示", "无模板可供下载！").Show();
            }
        }
        #endregion
        #region 到处用户列表
        /// <summary>
        /// Exports the grid to Excel. It reads the same filters as BindStore1 and calls
        /// GetDataTable, which takes no info argument. That table only decides whether there is
        /// anything to export. The rows actually written come from the GridData hidden field, which
        /// the client fills with the grid's records.
        /// </summary>
        protected void ToExcel(object sender, EventArgs e)
        {
            String City = "";
            try
            {
                City = cbCS.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                City = "";
            }
            String LX = "";
            try
            {
                LX = cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                LX = "";
            }
            String ZT = "";
            try
            {
                ZT = cbKHZT.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                ZT = "";
            }
            String JB = "";
            try
            {
                JB = cbKHJB.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                JB = "";
            }
            String HY = "";
            try
            {
                HY = cbHY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                HY = "";
            }
            // dt stays null when ComboBox1's value matches no case, and that path ends in the
            // no-data alert below.
            DataTable dt = null;
            String SXZD= this.ComboBox1.SelectedItem.Value.ToString();
            switch (SXZD)
            {
                case "客户名称":
                    dt = CustomerMethod.GetDataTable(this.hidAccount.Value.ToString(), CommonMather.SafetyStr(this.txtKHMC.Text.Trim()), "", "", "", "", "", "", "", "");
                    break;
                case "电话":
                    dt = CustomerMethod.GetDataTable(this.hidAccount.Value.ToString(), "", CommonMather.SafetyStr(this.txtDH.Text.Trim()), "", "", "", "", "", "", "");
                    break;
                case "城市":
                    dt = CustomerMethod.GetDataTable(this.hidAccount.Value.ToString(), "", "", City, "", "", "", "", "", "");
                    break;
                case "客户来源":
                    dt = CustomerMethod.GetDataTable(this.hidAccount.Value.ToString(), "", "", "",LX, "", "", "", "", "");
                    break;
                case "客户级别":
                    dt = CustomerMethod.GetDataTable(this.hidAccount.Value.ToString(), "", "", "", "", JB, "", "", "", "");
                    break;
                case "客户状态":
                    dt = CustomerMethod.GetDataTable(this.hidAccount.Value.ToString(), "", "", "", "", "", ZT, "", "", "");
                    break;
                case "行业":
                    dt = CustomerMethod.GetDataTable(this.hidAccount.Value.ToString(), "", "", "", "", "", "", HY, "", "");
                    break;
                case "创建时间":
                    dt = CustomerMethod.GetDataTable(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", CommonMather.SafetyStr(this.CJSJStart.Text.Trim()), CommonMather.SafetyStr(this.CJSJEnd.Text.Trim()));
                    break;
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                // Swaps record keys for Chinese column headings by plain substring replacement
                // over the whole submitted text, field values included, applied in the order
                // written. For example, [{"KHMC":"A","GX":"1"}] becomes [{"客户名称":"A","是否共享":"1"}].
                String names = this.GridData.Value.ToString().Replace("KHMC", "客户名称").Replace("DH", "电话").Replace("City", "城市").Replace("KHLY", "客户来源").Replace("KHJB", "客户级别").Replace("KHZT", "客户状态").Replace("HY", "行业").Replace("FZR", "负责人").Replace("CreateDate", "创建时间").Replace("LXCS","联系次数").Replace("GX","是否共享");
                // The text "[]" means the client submitted no records. The page is then reloaded
                // with the account in the query string.
                if (names.Trim() == "[]")
                {

                    Response.Redirect("AddCustomer.aspx?Account=" + this.hidAccount.Value.ToString());
                    MessageBoxButtonsConfig resultBtns = new MessageBoxButtonsConfig
                    {
                        Ok = new MessageBoxButtonConfig { Text = "<span style='font-size:12px'>确定</span>" }

                    };
                    X.Msg.Alert("提示", "无数据可以导出！", resultBtns).Show();
                    return;
                }
                // StoreSubmitDataEventArgs parses the submitted record text into an XmlNode.
                // Excel.xsl then transforms that XmlNode into the spreadsheet.
                StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(names, null);
                XmlNode xml = eSubmit.Xml;

                Response.Clear();
                Response.ContentType = "application/vnd.ms-excel";

                // The download name is the current date in year-month-day form, then a space, then
                // Customer.xls.
                Response.AddHeader("Content-Disposition", "attachment; filename=" + DateTime.Now.ToString("yyyy-MM-dd ") + "Customer.xls");

                System.Xml.Xsl.XslCompiledTransform xt = new System.Xml.Xsl.XslCompiledTransform();

                // Server.MapPath resolves Excel.xsl relative to this page's folder. The stylesheet
                // is loaded again on every export.
                xt.Load(Server.MapPath("Excel.xsl"));


                // The transform writes straight into the response stream. Response.End then stops
                // the request so no page markup follows the spreadsheet content.
                xt.Transform(xml, null, Response.OutputStream);
                Response.End();
            }
            else
            {
                // Reached when the filtered query returns null or no rows.
                X.Msg.Alert("提示", "无数据可以导出！").Show();
            }
        
    }
        #endregion


        #region 添加客户
        /// <summary>
        /// Loads AddCustomer_Add.aspx into Window5 with only the account in the query string. The
        /// Edit command in Command opens the same page with an Id parameter added.
        /// </summary>
        protected void AddCustomer_Click(object sender, DirectEventArgs e)
        {
            Window5.AutoLoad.Url = "~/CRMManger/AddCustomer_Add.aspx?Account=" + this.hidAccount.Value.ToString();
            Window5.Render();
            Window5.Show();
        }
        #endregion
        #region 删除客户
        /// <summary>
        /// Deletes each selected customer for which Customer_GXMethod.CheckAdd(RecordID, "")
        /// returns false. result holds the return of the last Delete that ran, not a sum. For
        /// example, select A (check false, Delete returns 1) and then B (check true, skipped):
        /// result stays 1 and the success alert shows.
        /// </summary>
        protected void Delete_Click(object sender, DirectEventArgs e)
        {

            // SelectedRows holds the RecordID of each record ticked on the client. The empty case
            // is caught before any delete runs.
            RowSelectionModel sm = (RowSelectionModel)this.GridPanel1.SelectionModel.Primary;
            if (sm.SelectedRows.Count <= 0)
            {
                X.Msg.Alert("提示", "请先选择要删除的数据！").Show();
                return;
            }
            else
            {
                int result=0;
                foreach (SelectedRow c in sm.SelectedRows)
                {
                    if (!Customer_GXMethod.CheckAdd(c.RecordID,""))
                    {
                       result= CustomerMethod.Delete(c.RecordID);
                    }
                }
                if(result>0)
                { BindStore1();
                X.Msg.Alert("提示", "删除成功！").Show();}
                else
                {
                    X.Msg.Alert("提示", "删除失败,可能所选删除客户中有共享客户！").Show(); 
                }
            }
           
        }
        #endregion
        #region 导入客户信息
        /// <summary>
        /// Opens the import window. The upload itself happens in btDR1_Click.
        /// </summary>
        protected void DR_Click(object sender, DirectEventArgs e)
        {
            Window2.Show();
           
        }
        /// <summary>
        /// Store1 is rebound before Window2 is hidden, so any rows added by an import appear in the
        /// grid.
        /// </summary>
        protected void btClose1_Click(object sender, DirectEventArgs e)
        {
            BindStore1();
            Window2.Hidden = true;
        }
        /// <summary>
        /// Imports customers from an uploaded workbook. The file bytes are read once, and HasData
        /// and RenderFromExcel each get their own MemoryStream over those bytes, each starting at
        /// position 0.
        /// </summary>
        protected void btDR1_Click(object sender, DirectEventArgs e)
        {
           

            // EndsWith here is case-sensitive, so "a.XLS" and "a.xlsx" are both rejected before
            // any bytes are read.
            if (!this.FileUploadField1.FileName.EndsWith(".xls"))
            {
                X.Msg.Alert("提示", "只能导入Excel格式的文件，格式后缀为.xls！").Show();
                return;
            }
            // When no file was posted, the method returns without any message.
            if (this.FileUploadField1.HasFile)
            {
                int Success = 0;
                byte[] arr = this.FileUploadField1.FileBytes;
                bool boo = ExcelRender.HasData(new MemoryStream(arr));
                if (boo)
                {
                    //定义存储转换结果的表
                    DataTable dt = ExcelRender.RenderFromExcel(new MemoryStream(arr), 0, 0);
                    // Columns are read by fixed index, so the workbook must follow the template
                    // layout. Column 3 becomes a city id via CustomerMethod.GetId. Columns 4 to 10
                    // and 12 to 14 become ids via FLMethod.GetId under the category name given.
                    // Column 11 becomes a login account. Columns 15 to 23, 27, 28 and 30 pass
                    // through as text after SafetyStr.
                    foreach (DataRow row in dt.Rows)
                    {
                        String City = CustomerMethod.GetId(CommonMather.SafetyStr(row[3].ToString()));
                        String YGRS = FLMethod.GetId(CommonMather.SafetyStr(row[4].ToString()),"员工人数");
                        String KHLY =FLMethod.GetId(CommonMather.SafetyStr(row[5].ToString()), "客户来源");
                        String JB = FLMethod.GetId(CommonMather.SafetyStr(row[6].ToString()), "客户级别");
                        String ZT =FLMethod.GetId(CommonMather.SafetyStr(row[7].ToString()), "客户状态");
                        String HY = FLMethod.GetId(CommonMather.SafetyStr(row[8].ToString()), "所属行业");
                        String GSXZ = FLMethod.GetId(CommonMather.SafetyStr(row[9].ToString()), "公司性质");
                        String LX = FLMethod.GetId(CommonMather.SafetyStr(row[10].ToString()), "类型");
                        //负责人账号
                        String FZR =UserInfoMethod.GetLoginAccount(CommonMather.SafetyStr(row[11].ToString()));
                        String IsHot = FLMethod.GetId(CommonMather.SafetyStr(row[12].ToString()), "热点客户");
                        String ReDu = FLMethod.GetId(CommonMather.SafetyStr(row[13].ToString()), "热度");
                        String ReDian = FLMethod.GetId(CommonMather.SafetyStr(row[14].ToString()), "热点分类");

                        // GJ, SF and SQ stay "" when a lookup returns no match. When a lookup
                        // returns several matches, the loop leaves the Id of the last one.
                        String GJ = ""; String SF = ""; String SQ = "";
                       //国家
                       List<GJEntity> gjList=WorkFlowDAL.DQClass.GJMethod.Get(CommonMather.SafetyStr(row[24].ToString()),"");
                       foreach (GJEntity gj in gjList)
                       {
                           GJ = gj.Id;
                       }
                       //省份
                       List<GJ_SFEntity> sfList = WorkFlowDAL.DQClass.GJ_SFMethod.Get(CommonMather.SafetyStr(row[25].ToString()), "","");
                       foreach (GJ_SFEntity sf in sfList)
                       {
                           SF = sf.Id;
                       }
                       //市区
                       List<GJ_SF_SQEntity> sqList = WorkFlowDAL.DQClass.GJ_SF_SQMethod.Get(CommonMather.SafetyStr(row[26].ToString()), "", "");
                       foreach (GJ_SF_SQEntity sq in sqList)
                       {
                           SQ = sq.Id;
                       }
                        //用户自定义添加
                        String Field = FLMethod.GetId(CommonMather.SafetyStr(row[29].ToString()), "支付方式");
                        // A row is added only when CheckKHMC on the name (column 0) and CheckKHBH
                        // on the number (column 1) both return false and CheckAdd with the full
                        // field set also returns false. Rows that fail any check are skipped
                        // without a message.
                        if (!CustomerMethod.CheckKHMC(CommonMather.SafetyStr(row[0].ToString())) && !CustomerMethod.CheckKHBH(CommonMather.SafetyStr(row[1].ToString())))
                        {
                            if (!CustomerMethod.CheckAdd(CommonMather.SafetyStr(row[0].ToString()), CommonMather.SafetyStr(row[1].ToString()), CommonMather.SafetyStr(row[2].ToString()), City, YGRS, KHLY, JB, ZT, HY, GSXZ, LX, FZR, IsHot, ReDu, ReDian, CommonMather.SafetyStr(row[15].ToString()), CommonMather.SafetyStr(row[16].ToString()), CommonMather.SafetyStr(row[17].ToString()), CommonMather.SafetyStr(row[18].ToString()), CommonMather.SafetyStr(row[19].ToString()), CommonMather.SafetyStr(row[20].ToString()), CommonMather.SafetyStr(row[21].ToString()), CommonMather.SafetyStr(row[22].ToString()), CommonMather.SafetyStr(row[23].ToString()),GJ,SF,SQ,CommonMather.SafetyStr(row[27].ToString()),CommonMather.SafetyStr(row[28].ToString()),Field,"",CommonMather.SafetyStr(row[30].ToString()),"",""))
                            {
                                // Add receives exactly the same arguments as CheckAdd, so the two
                                // stay in step. Only a return above zero counts toward Success.
                                if (CustomerMethod.Add(CommonMather.SafetyStr(row[0].ToString()), CommonMather.SafetyStr(row[1].ToString()), CommonMather.SafetyStr(row[2].ToString()), City, YGRS, KHLY, JB, ZT, HY, GSXZ, LX, FZR, IsHot, ReDu, ReDian, CommonMather.SafetyStr(row[15].ToString()), CommonMather.SafetyStr(row[16].ToString()), CommonMather.SafetyStr(row[17].ToString()), CommonMather.SafetyStr(row[18].ToString()), CommonMather.SafetyStr(row[19].ToString()), CommonMather.SafetyStr(row[20].ToString()), CommonMather.SafetyStr(row[21].ToString()), CommonMather.SafetyStr(row[22].ToString()), CommonMather.SafetyStr(row[23].ToString()),GJ,SF,SQ,CommonMather.SafetyStr(row[27].ToString()),CommonMather.SafetyStr(row[28].ToString()),Field,"",CommonMather.SafetyStr(row[30].ToString()),"","") > 0)
                                {
                                    Success++;
                                }
                            }
                        }

                }
               
                // A single added row is enough for the success path. For example, 10 rows with 3
                // added still shows "导入成功", and zero added keeps Window2 open with the failure
                // alert.
                if (Success > 0)
                {
                    // Reset clears the chosen file, so the next import starts from an empty upload
                    // field.
                    this.FileUploadField1.Reset();
                    BindStore1();
                    X.Msg.Alert("提示", "导入成功！").Show();
                    Window2.Hidden = true;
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


        #endregion

        #region 修改
        /// <summary>
        /// Handles the per-row command buttons. The client sends "command" and the row's "Id" in
        /// ExtraParams. Edit opens AddCustomer_Add.aspx with that Id; CJLXJL opens AddLXJL.aspx and
        /// CJLXR opens LXR_Add.aspx, both with the Id as KHMCId. Any other command does nothing.
        /// </summary>
        protected void Command(object sender, DirectEventArgs e)
        {
            if (e.ExtraParams["command"].ToString() == "Edit")
            {
              
                // The window's AutoLoad URL is changed, then Render and Show are called, so the
                // window shows the page for this row.
                Window5.AutoLoad.Url = "~/CRMManger/AddCustomer_Add.aspx?Account=" + this.hidAccount.Value.ToString() + "&Id=" + e.ExtraParams["Id"].ToString();
                Window5.Render();
                Window5.Show();
            }
            if (e.ExtraParams["command"].ToString() == "CJLXJL")
            {
                CJLXJL.AutoLoad.Url = "~/CRMManger/AddLXJL.aspx?Account=" + this.hidAccount.Value.ToString() + "&KHMCId=" + e.ExtraParams["Id"].ToString();
                CJLXJL.Render();
                CJLXJL.Show();
            }
            if (e.ExtraParams["command"].ToString() == "CJLXR")
            {
                WCJLXR.AutoLoad.Url = "~/CRMManger/LXR_Add.aspx?Account=" + this.hidAccount.Value.ToString() + "&KHMCId=" + e.ExtraParams["Id"].ToString();
                WCJLXR.Render();
                WCJLXR.Show();
            }
        }

        #endregion
        #region 查询框
        /// <summary>
        /// Shows the input that matches the chosen filter field and hides the others. For the
        /// lookup fields, it loads that combo's store just before showing it. The search handlers
        /// later read their filter values from the combos shown here.
        /// </summary>
        protected void Search_Change(object sender, DirectEventArgs e)
        {
            String SXZD = ComboBox1.SelectedItem.Value.ToString();
            switch (SXZD)
            {
                case "客户名称":
                    this.txtKHMC.Show();
                    this.txtDH.Hidden = true;
                    this.Panel2.Hidden = true;
                    this.cbCS.Hidden = true;
                    this.cbKHLY.Hidden = true;
                    this.cbHY.Hidden = true;
                    this.cbKHZT.Hidden = true;
                    break;
                case "电话":
                    this.txtDH.Show();
                    this.txtKHMC.Hidden = true;
                    this.Panel2.Hidden = true;
                    this.cbKHLY.Hidden = true;
                    this.cbCS.Hidden = true;
                    this.cbHY.Hidden = true;
                    this.cbKHZT.Hidden = true;
                    break;
                case "城市":
                    //所有城市
                    this.Store2.DataSource=DQMethod.Get(); 
                    this.Store2.DataBind();   
                    //显示
                    this.cbCS.Show();
                    this.txtDH.Hidden = true;
                    this.Panel2.Hidden = true;
                    this.cbKHLY.Hidden = true;
                    this.txtKHMC.Hidden = true;
                    this.cbHY.Hidden = true;
                    this.cbKHZT.Hidden = true;
                    break;
                case "客户来源":
                    // FLMethod.Get takes the category name first. "客户来源" is the same category
                    // string the import uses for column 5.
                    this.SKHLY.DataSource=FLMethod.Get("客户来源","","");
                    this.SKHLY.DataBind();
                    this.cbKHLY.Show();
                    this.txtDH.Hidden = true;
                    this.Panel2.Hidden = true;
                    this.txtKHMC.Hidden = true;
                    this.cbCS.Hidden = true;
                    this.cbHY.Hidden = true;
                    this.cbKHZT.Hidden = true;
                    break;
                case "客户级别":
                    this.SKHJB.DataSource=FLMethod.Get("客户级别","","");
                    this.SKHJB.DataBind(); 
                    this.cbKHJB.Show();
                    this.txtDH.Hidden = true;
                    this.Panel2.Hidden = true;
                    this.txtKHMC.Hidden = true;
                    this.cbCS.Hidden = true;
                    this.cbKHLY.Hidden = true;
                    this.cbHY.Hidden = true;
                    this.cbKHZT.Hidden = true;
                    break;
                case "客户状态":
                    this.SKHZT.DataSource = FLMethod.Get("客户状态","","");
                    this.SKHZT.DataBind(); 
                    this.cbKHZT.Show();
                    this.txtDH.Hidden = true;
                    this.Panel2.Hidden = true;
                    this.txtKHMC.Hidden = true;
                    this.cbCS.Hidden = true;
                    this.cbKHJB.Hidden = true;
                    this.cbKHLY.Hidden = true;
                    this.cbHY.Hidden = true;
                    break;
                case "行业":
                    // The industry list uses the category "所属行业", the same string the import
                    // passes to FLMethod.GetId for column 8.
                    this.SHY.DataSource = FLMethod.Get("所属行业","","");
                    this.SHY.DataBind();
                    this.cbHY.Show();
                    this.txtDH.Hidden = true;
                    this.Panel2.Hidden = true;
                    this.txtKHMC.Hidden = true;
                    this.cbCS.Hidden = true;
                    this.cbKHJB.Hidden = true;
                    this.cbKHZT.Hidden = true;
                    this.cbKHLY.Hidden = true;
                    break;
                case "创建时间":
                    // The creation-time choice shows Panel2 and hides every other filter input.
                    this.Panel2.Show();
                    this.txtDH.Hidden = true;
                    this.txtKHMC.Hidden = true;
                    this.cbCS.Hidden = true;
                    this.cbKHJB.Hidden = true;
                    this.cbKHZT.Hidden = true;
                    this.cbKHLY.Hidden = true;
                    this.cbHY.Hidden = true;
                    break;
            }
        }

        #endregion

        #region 搜索方法
        /// <summary>
        /// Client script calls this with the extra search text. Info is written to hidInfo before
        /// any query, so this search uses it. Only the store of the active tab is rebound: Store1
        /// on tab 0, Store4 on tab 1.
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void CXMethod(String Info)
        {
            this.hidInfo.Value = Info;
         
            // On tab 0 the switch has no default branch, so a ComboBox1 value that matches no case
            // leaves Store1 as it was.
            if (this.TabPanel1.ActiveTabIndex == 0)
            {
                String City = "";
            try
            {
                City = cbCS.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                City = "";
            }
            String LX = "";
            try
            {
                LX = cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                LX = "";
            }
            String ZT = "";
            try
            {
                ZT = cbKHZT.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                ZT = "";
            }
            String JB = "";
            try
            {
                JB = cbKHJB.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                JB = "";
            }
            String HY = "";
            try
            {
                HY = cbHY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                HY = "";
            }
            String SXZD = ComboBox1.SelectedItem.Value.ToString();
            switch (SXZD)
            {
                case "客户名称":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), CommonMather.SafetyStr(this.txtKHMC.Text.Trim()), "", "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "电话":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", CommonMather.SafetyStr(this.txtDH.Text.Trim()), "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "城市":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", City, "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "客户来源":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", LX, "", "", "", "", "" , this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "客户级别":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", JB, "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "客户状态":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", ZT, "", "", "" , this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "行业":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", "", HY, "", "" , this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "创建时间":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", CommonMather.SafetyStr(this.CJSJStart.Text.Trim()), CommonMather.SafetyStr(this.CJSJEnd.Text.Trim()), this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                }
            }
            //共享列表
            if (this.TabPanel1.ActiveTabIndex == 1)
            {
                String City1 = "";
            try
            {
                City1 = cbCS.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                City1 = "";
            }
            String LX1 = "";
            try
            {
                LX1 = cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                LX1 = "";
            }
            String ZT1 = "";
            try
            {
                ZT1 = cbKHZT.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                ZT1 = "";
            }
            String JB1 = "";
            try
            {
                JB1 = cbKHJB.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                JB1 = "";
            }
            String HY1 = "";
            try
            {
                HY1 = cbHY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                HY1 = "";
            }
            String SXZD1 = this.ComboBox1.SelectedItem.Value.ToString();
            switch (SXZD1)
            {
                case "客户名称":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), CommonMather.SafetyStr(this.txtKHMC.Text.Trim()), "", "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "电话":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", CommonMather.SafetyStr(this.txtDH.Text.Trim()), "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "城市":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", City1, "", "", "", "", "", "" , this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "客户来源":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", LX1, "", "", "", "", "" , this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "客户级别":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", JB1, "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "客户状态":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", ZT1, "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "行业":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", "", HY1, "", "" , this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "创建时间":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", CommonMather.SafetyStr(this.CJSJStart.Text.Trim()), CommonMather.SafetyStr(this.CJSJEnd.Text.Trim()), this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                default:
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", "", "", "");
                    this.Store4.DataBind();
                    break;
                }

            }
        }
        #endregion
        #region 搜索按钮方法
        /// <summary>
        /// Runs the same search as CXMethod but leaves hidInfo unchanged, so it uses whatever info
        /// text was last stored. Both tab branches here have a default branch that lists everything
        /// unfiltered.
        /// </summary>
        protected void SearchInfo_Click(object sender, DirectEventArgs e)
        {

            // Each tab branch reads its own copies of the filter values and rebinds only the store
            // shown on that tab.
            if (this.TabPanel1.ActiveTabIndex == 0)
            {
                String City = "";
            try
            {
                City = cbCS.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                City = "";
            }
            String LX = "";
            try
            {
                LX = cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                LX = "";
            }
            String ZT = "";
            try
            {
                ZT = cbKHZT.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                ZT = "";
            }
            String JB = "";
            try
            {
                JB = cbKHJB.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                JB = "";
            }
            String HY = "";
            try
            {
                HY = cbHY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                HY = "";
            }
            String SXZD = ComboBox1.SelectedItem.Value.ToString();
            switch (SXZD)
            {
                case "客户名称":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), CommonMather.SafetyStr(this.txtKHMC.Text.Trim()), "", "", "", "", "", "", "", "",this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "电话":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", CommonMather.SafetyStr(this.txtDH.Text.Trim()), "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "城市":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", City, "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "客户来源":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", LX, "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "客户级别":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", JB, "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "客户状态":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", ZT, "", "", "" , this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "行业":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", "", HY, "", "" , this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "创建时间":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", CommonMather.SafetyStr(this.CJSJStart.Text.Trim()), CommonMather.SafetyStr(this.CJSJEnd.Text.Trim()), this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                default:
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", "", "", "");
                    this.Store1.DataBind();
                    break;
                }
            }
            //搜索共享客户 
            if (this.TabPanel1.ActiveTabIndex == 1)
            {
                String City1 = "";
            try
            {
                City1 = cbCS.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                City1 = "";
            }
            String LX1 = "";
            try
            {
                LX1 = cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                LX1 = "";
            }
            String ZT1 = "";
            try
            {
                ZT1 = cbKHZT.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                ZT1 = "";
            }
            String JB1 = "";
            try
            {
                JB1 = cbKHJB.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                JB1 = "";
            }
            String HY1 = "";
            try
            {
                HY1 = cbHY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                HY1 = "";
            }
            String SXZD1 = this.ComboBox1.SelectedItem.Value.ToString();
            switch (SXZD1)
            {
                case "客户名称":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), CommonMather.SafetyStr(this.txtKHMC.Text.Trim()), "", "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "电话":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", CommonMather.SafetyStr(this.txtDH.Text.Trim()), "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "城市":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", City1, "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "客户来源":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", LX1, "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "客户级别":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", JB1, "", "", "", "" , this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "客户状态":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", ZT1, "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "行业":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", "", HY1, "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "创建时间":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", CommonMather.SafetyStr(this.CJSJStart.Text.Trim()), CommonMather.SafetyStr(this.CJSJEnd.Text.Trim()), this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                default:
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", "", "", "");
                    this.Store4.DataBind();
                    break;
                }
            }
        }
        #endregion
        #region 共享客户
        /// <summary>
        /// Needs at least one customer selected in GridPanel1. It loads the department and position
        /// lists for the picker's filters, binds the user list and opens Window1. SaveGX_Click
        /// reads the GridPanel1 selection again when the user saves.
        /// </summary>
        protected void GX_Click(object sender, DirectEventArgs e)
        {
            RowSelectionModel sm = (RowSelectionModel)this.GridPanel1.SelectionModel.Primary;
            if (sm.SelectedRows.Count <= 0) { X.Msg.Alert("提示", "请选择共享的客户！").Show(); return; }
            //查询条件
            this.SBMSearch.DataSource = DepartmentMethod.Get("","");
            this.SBMSearch.DataBind();
            this.SZWSearch.DataSource = PostionMethod.Get("","");
            this.SZWSearch.DataBind();
            BindStore3();
            Window1.Show();
        }
        #endregion
        #region 取消共享
        /// <summary>
        /// Calls Customer_GXMethod.Delete for each selected customer with the current account.
        /// result rises by one for each positive return and falls by one otherwise. Three selected
        /// with two removed gives 2 - 1 = 1, so success shows; one removed and two not gives -1, so
        /// the failure alert shows.
        /// </summary>
        protected void QXGX_Click(object sender, DirectEventArgs e)
        {
            RowSelectionModel sm = (RowSelectionModel)this.GridPanel1.SelectionModel.Primary;
            if (sm.SelectedRows.Count <= 0) { X.Msg.Alert("提示", "请选择取消共享的客户！").Show(); return; }
            int result=0;
            foreach (SelectedRow c in sm.SelectedRows)
            {
                if (Customer_GXMethod.Delete(c.RecordID, this.hidAccount.Value.ToString()) > 0)
                {
                    result++;
                }
                else { result--; }
            }
            if (result > 0)
            {
                BindStore1();
                X.Msg.Alert("提示", "取消共享成功！").Show();
            }
            else
            {
                X.Msg.Alert("提示", "只有设置共享的客户才能取消共享！").Show();
            }
        }
        #endregion
        #region 切换标签更新查询框搜索项
        /// <summary>
        /// When the user switches tabs, the newly active tab's store is rebound from the current
        /// filter field and info text, so its grid matches what the search bar shows.
        /// </summary>
        protected void ChageTab_Click(object sender, DirectEventArgs e)
        {
             if (this.TabPanel1.ActiveTabIndex == 0)
             {
                            String City = "";
            try
            {
                City = cbCS.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                City = "";
            }
            String LX = "";
            try
            {
                LX = cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                LX = "";
            }
            String ZT = "";
            try
            {
                ZT = cbKHZT.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                ZT = "";
            }
            String JB = "";
            try
            {
                JB = cbKHJB.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                JB = "";
            }
            String HY = "";
            try
            {
                HY = cbHY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                HY = "";
            }
            String SXZD = ComboBox1.SelectedItem.Value.ToString();
            switch (SXZD)
            {
                case "客户名称":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), CommonMather.SafetyStr(this.txtKHMC.Text.Trim()), "", "", "", "", "", "", "", "",this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "电话":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", CommonMather.SafetyStr(this.txtDH.Text.Trim()), "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "城市":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", City, "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "客户来源":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", LX, "", "", "", "", "" , this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "客户级别":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", JB, "", "", "", "" , this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "客户状态":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", ZT, "", "", "" , this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "行业":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", "", HY, "", "" , this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                case "创建时间":
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", CommonMather.SafetyStr(this.CJSJStart.Text.Trim()), CommonMather.SafetyStr(this.CJSJEnd.Text.Trim()), this.hidInfo.Value.ToString());
                    this.Store1.DataBind();
                    break;
                default:
                    this.Store1.DataSource = CustomerMethod.GetList1(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", "", "", "");
                    this.Store1.DataBind();
                    break;
                }
            }
             // Tab 1 repeats the same filter reading for the shared grid. Its default branch lists
             // everything when no filter field is chosen.
             if (this.TabPanel1.ActiveTabIndex == 1)
             {
                  String City = "";
            try
            {
                City = cbCS.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                City = "";
            }
            String LX = "";
            try
            {
                LX = cbKHLY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                LX = "";
            }
            String ZT = "";
            try
            {
                ZT = cbKHZT.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                ZT = "";
            }
            String JB = "";
            try
            {
                JB = cbKHJB.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                JB = "";
            }
            String HY = "";
            try
            {
                HY = cbHY.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                HY = "";
            }
            String SXZD = this.ComboBox1.SelectedItem.Value.ToString();
            switch (SXZD)
            {
                case "客户名称":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), CommonMather.SafetyStr(this.txtKHMC.Text.Trim()), "", "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "电话":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", CommonMather.SafetyStr(this.txtDH.Text.Trim()), "", "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "城市":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", City, "", "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "客户来源":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", LX, "", "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "客户级别":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", JB, "", "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "客户状态":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", ZT, "", "", "", this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "行业":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", "", HY, "", "" , this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                case "创建时间":
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", CommonMather.SafetyStr(this.CJSJStart.Text.Trim()), CommonMather.SafetyStr(this.CJSJEnd.Text.Trim()), this.hidInfo.Value.ToString());
                    this.Store4.DataBind();
                    break;
                default:
                    this.Store4.DataSource = CustomerMethod.GetList_GX(this.hidAccount.Value.ToString(), "", "", "", "", "", "", "", "", "", "");
                    this.Store4.DataBind();
                    break;
                }
             }
        }
        #endregion
        #region 保存共享
       
        /// <summary>
        /// Writes a share record for each pair of selected customer and selected user for which
        /// Customer_GXMethod.CheckAdd returns false. For example, 2 customers and 3 users give 6
        /// pairs; with 2 of them already present, Add runs 4 times and result reaches 4 if every
        /// call returns above zero.
        /// </summary>
        protected void SaveGX_Click(object sender, DirectEventArgs e)
        {
            int result = 0;
            RowSelectionModel sm = (RowSelectionModel)this.GridPanel1.SelectionModel.Primary;
            RowSelectionModel sm1 = (RowSelectionModel)this.GridPanel2.SelectionModel.Primary;
            // Only the user selection is checked here. With no customers selected the loops run
            // zero times, result stays 0 and the failure alert shows.
            if (sm1.SelectedRows.Count <= 0) { X.Msg.Alert("提示", "请选择共享人员！").Show(); return; }
            foreach (SelectedRow c in sm.SelectedRows)
            {
                foreach (SelectedRow d in sm1.SelectedRows)
                {
                    // Pairs for which CheckAdd returns true are skipped and leave result
                    // unchanged, so a save where every pair is skipped ends at 0.
                    if (!Customer_GXMethod.CheckAdd(c.RecordID, d.RecordID))
                    {
                        //这里控制不重复添加
                        if (Customer_GXMethod.Add(c.RecordID, d.RecordID, this.hidAccount.Value.ToString(), "客户") > 0)
                        {
                            result++;
                        }
                        else { result--; }
                    }
                }
            }
            // Store1 is rebound before Window1 is hidden, so the main grid reflects the new
            // sharing state.
            if (result > 0)
            {
                BindStore1();
                Window1.Hidden = true;
                X.Msg.Alert("提示", "保存成功！").Show();
            }
            else
            {
                X.Msg.Alert("提示", "保存失败,所选共享客户已在共享中！").Show(); 
            }
        }
        #endregion
    }
}
