/*
 * Serves a list page for XSJH records built on Ext.Net, with two tabs. The first tab shows the
 * user's own records through Store1, and the second shows shared records through Store4. Both tabs
 * use the same set of filter controls. The hidAccount value is set on every request and passed to
 * each data-layer query, so every list, share, import and export is scoped to the logged-in
 * account. Grid selections in GridPanel1 drive delete, share and unshare, and the share dialog
 * (Window1, GridPanel2) picks the target users. Window5 hosts the add/edit page, and Window2 hosts
 * the Excel import.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Collections.Generic;
using Ext.Net;

namespace WorkFlow.XSManagement
{
    public class XSJHList : System.Web.UI.Page
    {
        /// <summary>
        /// Designer-style control fields; each must match a control ID in the markup, or the
        /// handlers below will get null references.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Ext.Net.ResourceManager ResourceManager1;
        protected Ext.Net.Viewport Viewport1;
        protected Ext.Net.Panel Panel5;
        /// <summary>
        /// Receives the grid's rows as JSON from the client; ToExcel renames its keys and turns it
        /// into the exported workbook.
        /// </summary>
        protected Ext.Net.Hidden GridData;
        protected Ext.Net.ComboBox ComboBox1;
        protected Ext.Net.Panel PCreateDate;
        protected Ext.Net.TriggerField CreateDateStart;
        protected Ext.Net.TriggerField CreateDateEnd;
        protected Ext.Net.TextField XYB;
        protected Ext.Net.Panel PYJCJRQ;
        protected Ext.Net.TriggerField YJCJRQStart;
        protected Ext.Net.TriggerField YJCJRQEnd;
        protected Ext.Net.NumberField KNX;
        protected Ext.Net.ComboBox XSJD;
        protected Ext.Net.Store SXSJD;
        protected Ext.Net.TextField XSJHMC;
        protected Ext.Net.ComboBox KHMC;
        protected Ext.Net.Store Store2;
        protected Ext.Net.Button Button3;
        protected Ext.Net.Panel Panel9;
        protected Ext.Net.TabPanel TabPanel1;
        protected Ext.Net.Panel Panel10;
        protected Ext.Net.Toolbar Toolbar1;
        /// <summary>
        /// Written in Page_Load on every request, not only the first, so DirectEvents and
        /// DirectMethods always see the current login name here.
        /// </summary>
        protected Ext.Net.Hidden hidAccount;
        protected Ext.Net.Button Button4;
        protected Ext.Net.Button btDelete;
        protected Ext.Net.Button Button1;
        protected Ext.Net.Button Button32;
        protected Ext.Net.Button Button33;
        protected Ext.Net.Button Button34;
        protected Ext.Net.Button Button35;
        protected Ext.Net.GridPanel GridPanel1;
        protected Ext.Net.Store Store1;
        protected Ext.Net.CheckboxSelectionModel CheckboxSelectionModel2;
        protected Ext.Net.PagingToolbar PagingToolbar1;
        protected Ext.Net.Panel Panel11;
        protected Ext.Net.GridPanel GridPanel3;
        protected Ext.Net.Store Store4;
        protected Ext.Net.CheckboxSelectionModel CheckboxSelectionModel3;
        protected Ext.Net.PagingToolbar PagingToolbar3;
        protected Ext.Net.Window Window5;
        protected Ext.Net.Window Window2;
        protected Ext.Net.Panel Panel3;
        protected Ext.Net.FileUploadField FileUploadField1;
        protected Ext.Net.Button Button2;
        protected Ext.Net.Button Button5;
        protected Ext.Net.Window Window1;
        protected Ext.Net.Panel PList;
        protected Ext.Net.GridPanel GridPanel2;
        protected Ext.Net.Toolbar Toolbar3;
        protected Ext.Net.TextField txtXMSearch;
        protected Ext.Net.ComboBox cbBMSearch;
        protected Ext.Net.Store SBMSearch;
        protected Ext.Net.ComboBox cbZWSearch;
        protected Ext.Net.Store SZWSearch;
        protected Ext.Net.Store Store3;
        protected Ext.Net.CheckboxSelectionModel CheckboxSelectionModel1;
        protected Ext.Net.PagingToolbar PagingToolbar2;
        protected Ext.Net.Toolbar Toolbar2;
        protected Ext.Net.Button Button36;

        /// <summary>
        /// Initial binding runs only on the first full page load; Ajax DirectEvents and postbacks
        /// rely on the stores' own refresh handlers instead.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.hidAccount.Value = User.Identity.Name;
            if (!X.IsAjaxRequest && !IsPostBack)
            {
                
                BindStore2();
                BindSXSJD();
                BindStore1();
            }
        }
        
        //加载共享列表
        protected void Store3_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            BindStore3();
        }
        /// <summary>
        /// XMSearch, BMSearch and ZWSearch are client-callable and identical: each re-runs
        /// BindStore3 with whatever the three search fields hold at that moment.
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void XMSearch()
        {
            BindStore3();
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
        /// Queries users other than the current account. It filters by the trimmed name text,
        /// department and position. A combo with nothing selected has a null value, which is sent
        /// as an empty string.
        /// </summary>
        public void BindStore3()
        { 
            // The empty-string fallback keeps an unselected department or position from reaching
            // the data layer as null.
            this.Store3.DataSource = WorkFlowDAL.UserInfoClass.UserInfoMethod.GetNotMe(this.hidAccount.Value.ToString(), COADAL.Common.CommonMather.SafetyStr(this.txtXMSearch.Text.Trim()), this.cbBMSearch.SelectedItem.Value == null ? "" : this.cbBMSearch.SelectedItem.Value, this.cbZWSearch.SelectedItem.Value == null ? "" : this.cbZWSearch.SelectedItem.Value);
            this.Store3.DataBind();
        }
        /// <summary>
        /// Opens the share dialog only when at least one plan is selected in GridPanel1.
        /// SaveGX_Click later reads that same selection, so the dialog depends on it still being
        /// present.
        /// </summary>
        protected void GX_Click(object sender, DirectEventArgs e)
        {

            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
            if (sm.SelectedRows.Count <= 0)
            {
                X.Msg.Alert("提示", "请选择共享的销售计划！").Show();
                return;
            }
            // Passing empty strings to both Get calls loads the full department and position lists
            // into the dialog's filter combos before the user list is bound.
            this.SBMSearch.DataSource = WorkFlowDAL.DepartmentClass.DepartmentMethod.Get("", "");
            this.SBMSearch.DataBind();
            this.SZWSearch.DataSource = WorkFlowDAL.PostionClass.PostionMethod.Get("", "");
            this.SZWSearch.DataBind();
            this.BindStore3();
            this.Window1.Show();
        }
        //取消共享
        protected void QXGX_Click(object sender, DirectEventArgs e)
        {
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
            if (sm.SelectedRows.Count <= 0)
            {
                X.Msg.Alert("提示", "请选择取消共享的销售计划！").Show();
                return;
            }
            int i = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // For example, if three rows are selected and only one had a share, Delete returns
                // a positive value once, so i becomes 1 and the success path runs.
                if (WorkFlowDAL.Customer_GXClass.Customer_GXMethod.Delete(row.RecordID, hidAccount.Value.ToString()) > 0)
                {
                    i++;
                }
            }
                if (i > 0)
                {
                    BindStore1();
                    X.Msg.Alert("提示", "取消共享成功！").Show();
                }
                else
                {
                    X.Msg.Alert("提示", "只有设置共享的销售计划才能取消共享！").Show();
                }
        }
        /// <summary>
        /// Client-callable close hook for the add/edit window; rebinding Store1 first makes any
        /// change made inside Window5 visible once it hides.
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在关闭中，请稍后...</span>", Timeout = 60000)]
        public void Window5Close()
        {
            BindStore1();
            this.Window5.Hidden = true;
        }
        /// <summary>
        /// Fills the customer combo (KHMC) with the customers returned for the current account.
        /// </summary>
        public void BindStore2()
        {
            this.Store2.DataSource = WorkFlowDAL.CustomerClass.CustomerMethod.GetCustomerInfo(this.hidAccount.Value.ToString());
            this.Store2.DataBind();
        }

        /// <summary>
        /// Fills the XSJD combo from the category list stored under the "销售阶段" key; the same key is
        /// used again during import to resolve stage IDs.
        /// </summary>
        public void BindSXSJD()
        {
            this.SXSJD.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("销售阶段", "", "");
            this.SXSJD.DataBind();
        }
        #region 标签切换
        /// <summary>
        /// Tab index 0 rebinds the own-records store and index 1 the shared store; any other index
        /// does nothing.
        /// </summary>
        protected void ChageTab_Click(object sender, DirectEventArgs e)
        {
            if (this.TabPanel1.ActiveTabIndex == 0)
            {
                BindStore1();
            }
            else if (this.TabPanel1.ActiveTabIndex == 1)
            {
                BindStore4();
            }
                
        }
        #endregion


        #region 销售机会
        /// <summary>
        /// Builds the filter set for the first tab's list. A read of SelectedItem.Value that throws
        /// is treated as no selection, so KHMC and XSJD both fall back to an empty string. The
        /// remaining filters are trimmed text boxes, each passed through SafetyStr in a fixed
        /// argument order that GetList expects.
        /// </summary>
        public void BindStore1()
        { 
            string khmcValue = "";
            // Any exception here, not only a null value, leaves khmcValue as an empty string, so a
            // failing combo silently drops that filter instead of aborting the bind.
            try
            {
                 khmcValue = this.KHMC.SelectedItem.Value == null ? "" : this.KHMC.SelectedItem.Value;
            }
            catch (Exception)
            {
                khmcValue = "";
            }    
            string xsjdValue = "";

            try
            {
                xsjdValue = this.XSJD.SelectedItem.Value == null ? "" : this.XSJD.SelectedItem.Value;
            }
            catch (Exception)
            {
                xsjdValue = "";
            }    

            this.Store1.DataSource = WorkFlowDAL.XSJHClass.XSJHMethod.GetList(hidAccount.Value.ToString(), COADAL.Common.CommonMather.SafetyStr(this.XSJHMC.Text.Trim()), khmcValue, xsjdValue, COADAL.Common.CommonMather.SafetyStr(this.KNX.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.YJCJRQStart.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.YJCJRQEnd.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.XYB.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.CreateDateStart.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.CreateDateEnd.Text.Trim())); 
            this.Store1.DataBind();
        }

        /// <summary>
        /// Same filter collection as BindStore1, but it queries GetGX and binds Store4. The two
        /// methods must be kept in step when a filter is added.
        /// </summary>
        public void BindStore4()
        { 
            string khmcValue = "";
            try
            {
                khmcValue = this.KHMC.SelectedItem.Value == null ? "" : this.KHMC.SelectedItem.Value;
            }
            catch (Exception)
            {
                khmcValue = "";
            }
            string xsjdValue = "";

            try
            {
                xsjdValue = this.XSJD.SelectedItem.Value == null ? "" : this.XSJD.SelectedItem.Value;
            }
            catch (Exception)
            {
                xsjdValue = "";
            }

            this.Store4.DataSource = WorkFlowDAL.XSJHClass.XSJHMethod.GetGX(this.hidAccount.Value.ToString(), COADAL.Common.CommonMather.SafetyStr(this.XSJHMC.Text.Trim()), khmcValue, xsjdValue, COADAL.Common.CommonMather.SafetyStr(this.KNX.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.YJCJRQStart.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.YJCJRQEnd.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.XYB.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.CreateDateStart.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.CreateDateEnd.Text.Trim()));
            this.Store4.DataBind();
        }
        /// <summary>
        /// Paging or reload requests from the grid's store come back here, so the current filter
        /// values are reapplied on every page change.
        /// </summary>
        protected void Store1_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            BindStore1();
            
        }
        protected void Store4_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            BindStore4();
        }
         /// <summary>
         /// Handles grid row commands. Only "Edit" is acted on, and it reads the record Id from the
         /// event's ExtraParams. The URL differs from AddXSJH_Click only by the Id parameter.
         /// </summary>
         protected void Command(object sender, DirectEventArgs e)
        {
            string command = e.ExtraParams["command"].ToString();
            if (command == "Edit")
            {
                // A missing "Id" extra parameter would throw on ToString, so the client command
                // must always send it along with "command".
                Window5.AutoLoad.Url = "~/XSManagement/XSJHAdd.aspx?Account=" + hidAccount.Value.ToString() + "&Id=" + e.ExtraParams["Id"].ToString();
                // The window is re-rendered with the new AutoLoad URL before being shown.
                Window5.Render();
                Window5.Show();
            }
        }
        //添加
        protected void AddXSJH_Click(object sender, DirectEventArgs e)
        {
            // Opens the same XSJHAdd.aspx page as Edit, but with no Id in the query string.
            this.Window5.AutoLoad.Url = "~/XSManagement/XSJHAdd.aspx?Account=" + hidAccount.Value.ToString();
            this.Window5.Render();
            this.Window5.Show();
        }
        //搜索
        protected void Search_Change(object sender, DirectEventArgs e)
        {
            // The case labels must match the ComboBox1 item values exactly, including the Chinese
            // text; a renamed item falls through every case.
            switch (this.ComboBox1.SelectedItem.Value.ToString())
            { 
                case "销售机会名称":
                    this.XSJHMC.Show();
                    this.KHMC.Hidden = true;
                    this.XSJD.Hidden = true;
                    this.KNX.Hidden = true;
                    this.PYJCJRQ.Hidden = true;
                    this.XYB.Hidden = true;
                    this.PCreateDate.Hidden = true;
                    break;
                case "客户名称":
                    this.BindStore2();
                    this.XSJHMC.Hidden = true;
                    this.KHMC.Show();
                    this.XSJD.Hidden = true;
                    this.KNX.Hidden = true;
                    this.PYJCJRQ.Hidden = true;
                    this.XYB.Hidden = true;
                    this.PCreateDate.Hidden = true;
                    break;
                case "销售阶段":
                    this.BindSXSJD();
                    this.XSJHMC.Hidden = true;
                    this.KHMC.Hidden = true;
                    this.XSJD.Show();
                    this.KNX.Hidden = true;
                    this.PYJCJRQ.Hidden = true;
                    this.XYB.Hidden = true;
                    this.PCreateDate.Hidden = true;
                    break;
                case "可能性":
                    this.XSJHMC.Hidden = true;
                    this.KHMC.Hidden = true;
                    this.XSJD.Hidden = true;
                    this.KNX.Show();
                    this.PYJCJRQ.Hidden = true;
                    this.XYB.Hidden = true;
                    this.PCreateDate.Hidden = true;
                    break;
                case "预计成交日期":
                    this.XSJHMC.Hidden = true;
                    this.KHMC.Hidden = true;
                    this.XSJD.Hidden = true;
                    this.KNX.Hidden = true;
                    this.PYJCJRQ.Show();
                    this.XYB.Hidden = true;
                    this.PCreateDate.Hidden = true;
                    break;
                case "下一步":
                    this.XSJHMC.Hidden = true;
                    this.KHMC.Hidden = true;
                    this.XSJD.Hidden = true;
                    this.KNX.Hidden = true;
                    this.PYJCJRQ.Hidden = true;
                    this.XYB.Show();
                    this.PCreateDate.Hidden = true;
                    break;
                case "创建时间":
                    this.XSJHMC.Hidden = true;
                    this.KHMC.Hidden = true;
                    this.XSJD.Hidden = true;
                    this.KNX.Hidden = true;
                    this.PYJCJRQ.Hidden = true;
                    this.XYB.Hidden = true;
                    this.PCreateDate.Show();
                    break;
            
            
            } 
        }
        //查看
        protected void SearchInfo_Click(object sender, DirectEventArgs e)
        {
            if (this.TabPanel1.ActiveTabIndex == 0)
            {
                BindStore1();
            }
            else if (this.TabPanel1.ActiveTabIndex == 1)
            {
                BindStore4();
            }
        }
       
        //删除
        protected  void Delete_Click(object sender,DirectEventArgs e)
        {  
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
            if (sm.SelectedRows.Count <= 0)
            {
                X.Msg.Alert("提示", "请先选择要删除的数据！").Show();
                return;
            }
            int i = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                i+=WorkFlowDAL.XSJHClass.XSJHMethod.Delete(row.RecordID);
            }
            if (i > 0)
            {
                BindStore1();
                X.Msg.Alert("提示", "删除成功！").Show();
            }
            else
            {
                X.Msg.Alert("提示", "删除失败！").Show();
            }
            
            

        }
        //导入
        protected void DR_Click(object sender, DirectEventArgs e)
        {
            Window2.Show();
        }

        /// <summary>
        /// Imports records from an uploaded .xls workbook. The file bytes are read once into a
        /// buffer, and separate MemoryStreams are built from it for the data check and for parsing.
        /// Each row is inserted only when its customer and account resolve to non-empty IDs,
        /// CheckAdd reports no duplicate, and Add returns a positive value.
        /// </summary>
        protected void btDR1_Click(object sender, DirectEventArgs e)
        {
            // EndsWith here is case-sensitive, so a file named report.XLS is rejected, and so is
            // an empty FileName when nothing was uploaded.
            if (!FileUploadField1.FileName.EndsWith(".xls"))
            {
                X.Msg.Alert("提示", "只能导入Excel格式的文件，格式后缀为.xls！").Show();
                return;
            }
            if (FileUploadField1.HasFile)
            {

                int intCount = 0;

                byte[] fileBuffer = FileUploadField1.FileBytes;


                // A second MemoryStream is created for RenderFromExcel below, so parsing starts
                // from the beginning of the buffer regardless of how far HasData read this one.
                Stream stream = new MemoryStream(fileBuffer);
                if (ExcelRender.HasData(stream))
                {

                    DataTable dt = ExcelRender.RenderFromExcel(new MemoryStream(fileBuffer), 0, 0);

                    // Columns are read by position: 0, 1, 4, 5, 6, 10, 11 and 12 pass through as
                    // text. Column 2 resolves a customer, 3 a contact, 7 and 8 category IDs, and 9
                    // a login account. The template layout must keep this order.
                    foreach (DataRow dr in dt.Rows)
                    {
                        string khmc = WorkFlowDAL.CustomerClass.CustomerMethod.GetId(COADAL.Common.CommonMather.SafetyStr(dr[2].ToString()));

                        string gxr = WorkFlowDAL.UserInfoClass.UserInfoMethod.GetLoginAccount(COADAL.Common.CommonMather.SafetyStr(dr[9].ToString()));

                        string lxr =  WorkFlowDAL.Customer_LXRClass.Customer_LXRMethod.GetId(COADAL.Common.CommonMather.SafetyStr(dr[3].ToString()));

                        string khly = WorkFlowDAL.FLClass.FLMethod.GetId(COADAL.Common.CommonMather.SafetyStr(dr[7].ToString()), "客户来源");

                        string xsjd = WorkFlowDAL.FLClass.FLMethod.GetId(COADAL.Common.CommonMather.SafetyStr(dr[8].ToString()), "销售阶段");

                        // The && chain short-circuits, so Add runs only after both IDs are
                        // non-empty and CheckAdd returns false. A row failing any test is skipped
                        // without a message, and only rows Add accepted count toward intCount.
                        if (khmc != "" && gxr != "" && !WorkFlowDAL.XSJHClass.XSJHMethod.CheckAdd(COADAL.Common.CommonMather.SafetyStr(dr[0].ToString()), khmc, lxr, COADAL.Common.CommonMather.SafetyStr(dr[4].ToString()), COADAL.Common.CommonMather.SafetyStr(dr[5].ToString()), COADAL.Common.CommonMather.SafetyStr(dr[6].ToString()), khly, xsjd, gxr, COADAL.Common.CommonMather.SafetyStr(dr[10].ToString()), COADAL.Common.CommonMather.SafetyStr(dr[1].ToString()), COADAL.Common.CommonMather.SafetyStr(dr[11].ToString()), COADAL.Common.CommonMather.SafetyStr(dr[12].ToString())) && WorkFlowDAL.XSJHClass.XSJHMethod.Add(COADAL.Common.CommonMather.SafetyStr(dr[0].ToString()), khmc, lxr, COADAL.Common.CommonMather.SafetyStr(dr[4].ToString()), COADAL.Common.CommonMather.SafetyStr(dr[5].ToString()), COADAL.Common.CommonMather.SafetyStr(dr[6].ToString()), khly, xsjd, gxr, COADAL.Common.CommonMather.SafetyStr(dr[10].ToString()), COADAL.Common.CommonMather.SafetyStr(dr[1].ToString()), COADAL.Common.CommonMather.SafetyStr(dr[11].ToString()), COADAL.Common.CommonMather.SafetyStr(dr[12].ToString())) > 0)
                        {
                            intCount++;
                        }

                    }
                    // An import in which every row was skipped, as duplicates or unresolved names,
                    // reports failure even though the file held data.
                    if (intCount > 0)
                    {
                        this.FileUploadField1.Reset();
                        BindStore1();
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
        /// Closing the import window rebinds Store1, so rows imported before an error are still
        /// shown.
        /// </summary>
        protected void btClose1_Click(object sender, DirectEventArgs e)
        {
            BindStore1();
            this.Window2.Hidden = true;
        }
        //模板下载
        protected void XZ_Click(object sender, DirectEventArgs e)
        {
            try
            {
                System.IO.FileInfo file = new System.IO.FileInfo(Server.MapPath("~/XSManagement/DRMBFile/Potentials.xls"));
   
                Response.Clear();//清除缓冲区流中的所有内容输出   
                Response.ClearHeaders();//清除缓存中的所有头   
                Response.Buffer = false;//不使用缓存   
                Response.ContentType = "application/octet-stream";//定义输出类型为二进制流(下载时使用)   
                // The file name is URL-encoded as UTF-8 so that non-ASCII names survive in the
                // header.
                Response.AppendHeader("Content-Disposition", "attachment;filename="
                + System.Web.HttpUtility.UrlEncode(file.Name, System.Text.Encoding.UTF8));
                Response.AppendHeader("Content-Length", file.Length.ToString());//指定文件大小，以便客户端获取下载进度
                Response.WriteFile(file.FullName);//根据文件路径把文件信息输出到缓存
                Response.Flush();//把缓存中的内容输出到客户端

                Response.End();
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception)
            {
                X.Msg.Alert("提示", "无模板可供下载！").Show();
            }
        
        }
        //数据导出
        protected void ToExcel(object sender, EventArgs e)
        {
            string khmcValue = "";
            try
            {
                khmcValue = this.KHMC.SelectedItem.Value == null ? "" : this.KHMC.SelectedItem.Value;
            }
            catch (Exception)
            {
                khmcValue = "";
            }
            string xsjdValue = "";

            try
            {
                xsjdValue = this.XSJD.SelectedItem.Value == null ? "" : this.XSJD.SelectedItem.Value;
            }
            catch (Exception)
            {
                xsjdValue = "";
            }

            List < WorkFlowDAL.XSJHClass.XSJHEntity> xsjhlist = WorkFlowDAL.XSJHClass.XSJHMethod.GetList(hidAccount.Value.ToString(), COADAL.Common.CommonMather.SafetyStr(this.XSJHMC.Text.Trim()), khmcValue, xsjdValue, COADAL.Common.CommonMather.SafetyStr(this.KNX.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.YJCJRQStart.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.YJCJRQEnd.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.XYB.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.CreateDateStart.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.CreateDateEnd.Text.Trim()));
            if (xsjhlist.Count > 0)
            {
                // Each replacement includes the surrounding quotes and colon, so a short key such
                // as "LX" cannot match inside "LXR", and "KHMC" cannot match inside "XSJHMC". The
                // Chinese names become the column headings in the workbook.
                var json = GridData.Value.ToString().Replace("\"XSJHMC\":", "\"销售机会名称\":").Replace("\"JE\":", "\"金额\":")
                    .Replace("\"KHMC\":", "\"客户名称\":")
                    .Replace("\"LXR\":", "\"联系人\":")
                    .Replace("\"YJCJRQ\":", "\"预计成交日期\":")
                    .Replace("\"LX\":", "\"类型\":")
                    .Replace("\"XYB\":", "\"下一步\":")
                    .Replace("\"KHLY\":", "\"客户来源\":")
                    .Replace("\"XSJD\":", "\"销售阶段\":")
                    .Replace("\"FZR\":", "\"负责人\":")
                    .Replace("\"KNX\":", "\"可能性\":")
                    .Replace("\"YXHD\":", "\"营销活动\":")
                    .Replace("\"JDMS\":", "\"阶段描述\":")
                    .Replace("\"CreateDate\":", "\"创建时间\":").Replace("\"GX\":", "\"是否共享\":");
                // The server query can return rows while the client sent an empty array, for
                // example an empty grid page; this check catches that case.
                if (json.Trim() == "[]")
                {
                    X.Msg.Alert("提示", "无数据可以导出！", new MessageBoxButtonsConfig
                    {
                        Ok = new MessageBoxButtonConfig
                        {
                            Text = "<span style='font-size:12px'>确定</span>"
                        }
                    }).Show();
                }
                else
                {
                    // StoreSubmitDataEventArgs converts the renamed JSON into XML, which Excel.xsl
                    // then transforms straight into the response stream. The file name is the
                    // current date in yyyy-MM-dd form, a space, then Potentials.xls.
                    StoreSubmitDataEventArgs e2 = new StoreSubmitDataEventArgs(json, null);
                    XmlNode xml = e2.Xml;
                    Response.Clear();
                    Response.ContentType = "application/vnd.ms-excel";
                    Response.AddHeader("Content-Disposition", "attachment; filename=" + DateTime.Now.ToString("yyyy-MM-dd ") + "Potentials.xls");
                    System.Xml.Xsl.XslCompiledTransform xtExcel = new System.Xml.Xsl.XslCompiledTransform();
                    xtExcel.Load(Server.MapPath("Excel.xsl"));
                    xtExcel.Transform(xml, null, Response.OutputStream);
                    Response.End();
                }
            }
            else
            {
                X.Msg.Alert("提示", "无数据可以导出！").Show();
            }
        }

        //保存共享人员
        protected void SaveGX_Click(object sender, DirectEventArgs e)
        {
            int i = 0;
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
            RowSelectionModel sm2 = this.GridPanel2.SelectionModel.Primary as RowSelectionModel;
            if (sm2.SelectedRows.Count <= 0)
            {
                X.Msg.Alert("提示", "请选择共享人员！").Show();
                return;
            }
            // For example, 2 plans and 3 users give 6 pairs. If 2 pairs already exist, 3 adds
            // succeed and 1 fails, then i is 2 and the save is reported as successful.
            foreach (SelectedRow khrow in sm.SelectedRows)
            {
                foreach (SelectedRow row in sm2.SelectedRows)
                {
                    if (!WorkFlowDAL.Customer_GXClass.Customer_GXMethod.CheckAdd(khrow.RecordID, row.RecordID))
                    {
                        if (WorkFlowDAL.Customer_GXClass.Customer_GXMethod.Add(khrow.RecordID, row.RecordID, this.hidAccount.Value.ToString(), "销售机会") > 0)
                        {
                            i++;
                        }
                        else
                        {
                            i--;
                        }
                    }
                }
            }
            // When every pair already existed, i stays 0 and the "already shared" message is
            // shown, which also covers equal numbers of successes and failures.
            if (i > 0)
            {
                BindStore1();
                this.Window1.Hidden = true;
                X.Msg.Alert("提示", "保存成功！").Show();
            }
            else
            {
                X.Msg.Alert("提示", "保存失败,所选共享销售计划已在共享中！").Show();
            }
        }
        #endregion
        
}
}
