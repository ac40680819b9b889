/*
 * Code-behind for an Ext.Net page that lists customer task plans and lets the user filter, add,
 * edit, view, delete, share and unshare them. Page_Load puts the signed-in account into
 * hidAccount, and every data call below reads it from there. The filter fields ZT, BH, FZR and
 * CJSJInfoStart/End feed both BindStore1 (Store1, grid GridPanel1) and BindStore4 (Store4, filled
 * from GetGX), and the tab handlers choose which of the two to rebind. Sharing runs in two steps:
 * GX_Click opens Window2 with an employee grid built by BindStore3, then SaveGX_Click pairs the
 * plans still selected in GridPanel1 with the employees chosen in GridPanel2. Add and Edit load
 * GHRWJHAdd.aspx into Window5, and Window5Close rebinds Store1 when that window closes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using WorkFlowDAL.Customer_KHRWJHClass;
using WorkFlowDAL.UserInfoClass;
using WorkFlowDAL.DepartmentClass;
using Ext.Net;
using COADAL.Common;
using WorkFlowDAL.PostionClass;
using WorkFlowDAL.Customer_GXClass;

namespace WorkFlow.CRMManger
{
    public partial class GHRWJH : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, Ajax ones included, so hidAccount already holds the account
            // when any direct event handler runs.
            hidAccount.Value = User.Identity.Name;//用户帐号
            // Only the first full page load binds here; later Ajax events bind their own stores.
            if (!ExtNet.IsAjaxRequest && !IsPostBack)
            {

                BindStore1();
            }
        }

        /// <summary>
        /// TabPanel2 index 0 rebinds Store1 and index 1 rebinds the employee store Store3; any
        /// other index does nothing.
        /// </summary>
        protected void ChageTabJD_Click(object sender, DirectEventArgs e)
        {
            if (this.TabPanel2.ActiveTabIndex == 0)
            {
                BindStore1();
            } 
            else if (this.TabPanel2.ActiveTabIndex == 1)
            {
                BindStore3();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Delete_Click(object sender, DirectEventArgs e)
        {
            var sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;

            if (sm.SelectedRows.Count <= 0)
            {
                ExtNet.Msg.Alert("提示", "请先选择要删除的数据！").Show();
                return;
            }

            // First pass only collects ids for which CheckAdd returns false. If any such id is
            // found, nothing is deleted. Example: rows A and B are selected and CheckAdd(B) is
            // false, so the alert lists "B" and A stays as well.
            string s = "";

            foreach (SelectedRow row in sm.SelectedRows)
            {
                if (!Customer_KHRWJHMethod.CheckAdd(row.RecordID))
                {
                    s += row.RecordID + "\r\n";
                }
            }
            if (s != "")
            {
                ExtNet.Msg.Alert("提示", "任务：" + s + "已有人开始任务,所以不能删除！").Show();
                return;
            }

            // CheckAdd is called again before each Delete, so a row whose state changed after the
            // first pass is skipped rather than deleted.
            foreach (SelectedRow row in sm.SelectedRows)
            {
                if (Customer_KHRWJHMethod.CheckAdd(row.RecordID))
                {
                    Customer_KHRWJHMethod.Delete(row.RecordID);
                }
            }
            
            BindStore1();
            ExtNet.Msg.Alert("提示", "删除成功！").Show();
        }

        /// <summary>
        /// TabPanel1 index 0 shows Store1 and index 1 shows Store4.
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
        /// <summary>
        /// 绑定
        /// </summary>
        public void BindStore1()
        {
            // Any exception while reading the selected responsible person, for example when
            // nothing is selected, falls back to an empty string, and the list is then fetched
            // with that empty value.
            string  strFZR = "";
            try
            {
                strFZR = FZR.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                strFZR = "";
            }
            // The text filters go through CommonMather.SafetyStr, while strFZR is passed as read.
            // Fields hidden by Search_Change keep their text and are still sent.
            Store1.DataSource = Customer_KHRWJHMethod.GetList(hidAccount.Text.ToString(),CommonMather.SafetyStr(ZT.Text),CommonMather.SafetyStr(BH.Text),
                strFZR, CommonMather.SafetyStr(CJSJInfoStart.Text), CommonMather.SafetyStr(CJSJInfoEnd.Text));
            Store1.DataBind();
        }
        /// <summary>
        /// Paging or refresh on Store1 rebinds it with whatever filter values are current.
        /// </summary>
        protected void Store1_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            this.BindStore1();
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Store4_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            this.BindStore4();
        }
        /// <summary>
        /// 新增任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Add_Click(object sender, DirectEventArgs e)
        {
            // Only Account is in the query string here; the Edit branch of Command adds Rows to
            // the same URL. Render runs before Show so the window loads the page.
            this.Window5.AutoLoad.Url = "~/CRMManger/GHRWJHAdd.aspx?Account=" + this.hidAccount.Value.ToString();

            //渲染
            this.Window5.Render();
            //展开
            this.Window5.Show();

        }
        /// <summary>
        /// Called from the client when Window5 closes; the list is rebound first so edits made in
        /// the window show up, and then the window is hidden.
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在关闭中，请稍后...</span>", Timeout = 60000)]
        public void Window5Close()
        {
            this.BindStore1();
            this.Window5.Hidden = true;
        }
        /// <summary>
        /// 查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void CommandGX(object sender, DirectEventArgs e)
        {
            // ExtraParams["Rows"] is the record id of the clicked row; it fills both detail grids
            // before Window1 is shown, the same steps as the Look branch of Command.
            this.Store5.DataSource = Customer_KHRWJH_KHMethod.GetCustomer_KHRWJH_KH_ZY(e.ExtraParams["Rows"].ToString());
            this.Store5.DataBind();

            this.Store2.DataSource = Customer_KHRWJH_KHMethod.Get(e.ExtraParams["Rows"].ToString());
            this.Store2.DataBind();

            this.Window1.Show();
        }
        /// <summary>
        /// Dispatches on ExtraParams["command"]; only "Edit" and "Look" are handled, and any other
        /// value does nothing.
        /// </summary>
        protected void Command(object sender, DirectEventArgs e)
        {
            if (e.ExtraParams["command"].ToString() == "Edit")
            {
                string s = "";             
                // Editing follows the same rule as deleting: when CheckAdd returns false for the
                // row, the edit window is not opened.
                if (!Customer_KHRWJHMethod.CheckAdd(e.ExtraParams["Rows"].ToString()))
                {
                    s += e.ExtraParams["Rows"].ToString() + "\r\n";
                }
                if (s != "")
                {
                    ExtNet.Msg.Alert("提示", "任务：" + s + "已有人开始任务,所以不能修改！").Show();
                    return;
                }

                this.Window5.AutoLoad.Url = "~/CRMManger/GHRWJHAdd.aspx?Account=" + this.hidAccount.Value.ToString() + "&Rows=" + e.ExtraParams["Rows"].ToString();

                //渲染
                this.Window5.Render();
                //展开
                this.Window5.Show();
                // Returning here keeps the Look comparison from running after Edit.
                return;
            }
            if (e.ExtraParams["command"].ToString() == "Look")
            {
                this.Store5.DataSource = Customer_KHRWJH_KHMethod.GetCustomer_KHRWJH_KH_ZY(e.ExtraParams["Rows"].ToString());
                this.Store5.DataBind();

                this.Store2.DataSource = Customer_KHRWJH_KHMethod.Get(e.ExtraParams["Rows"].ToString());
                this.Store2.DataBind();
            
                this.Window1.Show();
            }
        }

        /// <summary>
        /// 绑定责任人
        /// </summary>
        public void BindSFZR()
        {

            //责任人库
            this.SFZR.DataSource = WorkFlowDAL.UserInfoClass.UserInfoMethod.Get("", "");
            // All users are loaded with empty filter arguments; this runs only when the filter
            // combo switches to 负责人.
            this.SFZR.DataBind();
        }

        /// <summary>
        /// Applies the current filters to whichever TabPanel1 tab is active.
        /// </summary>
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
        /// <summary>
        /// 绑定已受共享任务计划
        /// </summary>
        public void BindStore4()
        {
            string strFZR = "";
            try
            {
                strFZR = FZR.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                strFZR = "";
            }
            // GetGX receives the same arguments in the same order as GetList in BindStore1.
            Store4.DataSource = Customer_KHRWJHMethod.GetGX(hidAccount.Text.ToString(), CommonMather.SafetyStr(ZT.Text), CommonMather.SafetyStr(BH.Text),
                strFZR, CommonMather.SafetyStr(CJSJInfoStart.Text), CommonMather.SafetyStr(CJSJInfoEnd.Text));
            Store4.DataBind();
        }
        /// <summary>
        /// 共享任务计划
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GX_Click(object sender, DirectEventArgs e)
        {
            // The plan selection in GridPanel1 is read again in SaveGX_Click, so it must still be
            // selected when saving.
            var sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;

            if (sm.SelectedRows.Count <= 0)
            {
                ExtNet.Msg.Alert("提示", "请选择共享的客户任务计划！").Show();
                return;
            }
            BindView();
            //绑定员工
            BindStore3();

            this.Window2.Show();
        }
        /// <summary>
        /// 取消共享
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void QXGX_Click(object sender, DirectEventArgs e)
        {
            var sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;

            if (sm.SelectedRows.Count <= 0)
            {
                ExtNet.Msg.Alert("提示", "请选择取消共享的客户任务计划！").Show();
                return;
            }

            // Each selected row counts as either a success or a failure. Since the selection
            // cannot be empty here, the test below only fails when every delete affected no rows.
            // Example: three rows where one delete succeeds still report success.
            int count = 0, fail = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                if (Customer_GXMethod.Delete(row.RecordID, hidAccount.Value.ToString()) > 0)
                {
                    count++;
                }
                else
                {
                    fail++;
                }           
            }
            if (count > 0 || fail == 0)
            {
                BindStore1();
                ExtNet.Msg.Alert("提示", "取消共享成功！").Show();
                return;
            }
            ExtNet.Msg.Alert("提示", "只有设置共享的人员才能取消共享！").Show();
        }
        /// <summary>
        /// 保存共享
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SaveGX_Click(object sender, DirectEventArgs e)
        {
            // Every selected plan is paired with every selected employee, so 2 plans and 3
            // employees give 6 pairs. Pairs for which CheckAdd returns true are skipped and count
            // neither way.
            int count = 0, fail = 0;

            RowSelectionModel smJD = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
            RowSelectionModel smYG = this.GridPanel2.SelectionModel.Primary as RowSelectionModel;

            if (smYG.SelectedRows.Count <= 0)
            {
                ExtNet.Msg.Alert("提示", "请选择共享人员！").Show();
                return;
            }

            foreach (SelectedRow row1 in smJD.SelectedRows)
            {
                foreach (SelectedRow row2 in smYG.SelectedRows)
                {
                    if (!Customer_GXMethod.CheckAdd(row1.RecordID,row2.RecordID))
                    {
                        if (Customer_GXMethod.Add(row1.RecordID, row2.RecordID, hidAccount.Value.ToString(), "客户任务计划") > 0)
                        {
                            count++;
                        }
                        else
                        {
                            fail++;
                        }
                    }                  
                }                
            }
            // When every pair was skipped, or GridPanel1 had no selection, count and fail are both
            // 0 and the success branch still runs.
            if (count > 0 || fail == 0)
            {
                BindStore1();
                this.Window2.Hidden = true;
                ExtNet.Msg.Alert("提示", "保存成功！").Show();
                return;
            }
            ExtNet.Msg.Alert("提示", "保存失败！").Show();
        }
        /// <summary>
        /// XMSearch, BMSearch and ZWSearch are client-callable and each simply rebinds Store3 with
        /// the current name, department and position filters.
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
        /// 绑定数据到视图
        /// </summary>
        public void BindView()
        {
            // Fills the department and position combo stores with empty filter arguments, for the
            // employee search in Window2.
            this.SBMSearch.DataSource = DepartmentMethod.Get("", ""); 
            this.SBMSearch.DataBind();

            this.SZWSearch.DataSource = PostionMethod.Get("", ""); 
            this.SZWSearch.DataBind();
        }

        /// <summary>
        /// 绑定员工库
        /// </summary>
        public void BindStore3()
        {
            // GetNotMe receives the current account along with the trimmed name and the department
            // and position values; a null combo value is sent as an empty string.
            Store3.DataSource = UserInfoMethod.GetNotMe(hidAccount.Value.ToString(),CommonMather.SafetyStr(txtXMSearch.Text.Trim()),cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value,
                cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value);
            Store3.DataBind();
        }
        protected void Store3_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            this.BindStore3();
        }
        /// <summary>
        /// 查询条件改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Search_Change(object sender, DirectEventArgs e)
        {
            // Shows exactly one filter control and hides the other three. Selecting 负责人 loads the
            // SFZR store before showing FZR.
            switch (ComboBox2.SelectedItem.Value.ToString())
            {
                case "主题":
                    {
                        this.ZT.Show();
                        this.BH.Hidden = true;
                        this.FZR.Hidden = true;
                        this.CJSJInfo.Hidden = true;
                    }
                    break;
                case "编号":
                    {
                        this.ZT.Hidden = true;
                        this.BH.Show();
                        this.FZR.Hidden = true;
                        this.CJSJInfo.Hidden = true;
                    }
                    break;
                case "负责人":
                    {
                        this.BindSFZR();
                        this.ZT.Hidden = true;
                        this.BH.Hidden = true;
                        this.FZR.Show();
                        this.CJSJInfo.Hidden = true;
                    }
                    break;
                case "创建时间":
                    {
                        this.ZT.Hidden = true;
                        this.BH.Hidden = true;
                        this.FZR.Hidden = true;
                        this.CJSJInfo.Show();
                    }
                    break;
                // Any other value leaves the visibility of the filter controls unchanged.
                default:
                    break;
            }
        }
    }
}
