/*
 * Runs the customer anniversary page on Ext.Net: a filter bar and two tabs of anniversary grids,
 * plus windows for adding, editing and sharing records. Page_Load puts the signed-in user's name
 * in hidAccount, and nearly every data call then reads the account from there. Tab 0 fills Store1
 * through CustomerJNRMethod.GetList and tab 1 fills Store2 through GetGX. Both take the same
 * filter controls and the same four hidden quick-filter fields, so searches, tab switches, paging
 * and the quick-filter radios all rebuild the same query. Sharing opens Window1 with a list of
 * other users (Store3) and writes or removes rows through Customer_GXMethod. Add and edit load
 * AddJNR.aspx into Window5.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using WorkFlowDAL.CustomerJNRClass;
using COADAL.Common;
using Ext.Net;
using System.Data.SqlClient;
using WorkFlowDAL.Customer_LXRClass;
using WorkFlowDAL.CustomerClass;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using WorkFlowDAL.FLClass;
using WorkFlowDAL.DepartmentClass;
using WorkFlowDAL.PostionClass;
using WorkFlowDAL.Customer_GXClass;
using WorkFlowDAL.UserInfoClass;

namespace WorkFlow.CRMManger
{
    public partial class JNR : System.Web.UI.Page
    {
        #region 页面加载方法
        /// <summary>
        /// 页面加载方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on every request, before anything binds, because BindSKH, BindSLXR,
            // BindStore1 to BindStore3 and the share and add calls all read the account from
            // hidAccount.
            hidAccount.Value = User.Identity.Name;
            // BindSKH runs on every request, Ext.Net Ajax direct events included, so the customer
            // store is refilled each time and not only on first load.
            BindSKH();
            // The grid is bound only on the first full page load; Ajax events rebind through their
            // own handlers.
            if (!Ext.Net.X.IsAjaxRequest && !IsPostBack)
            {
                BindStore1();
            }
        }
        #endregion

        #region 页面查询
        /// <summary>
        /// 顶部查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SearchInfo_Click(object sender, DirectEventArgs e)
        {
            // The search applies to whichever tab is active. Index 0 rebinds the own-records grid
            // and index 1 the shared grid; any other index does nothing.
            if (TabPanel1.ActiveTabIndex == 0)
            {
                BindStore1();
            }
            else if (TabPanel1.ActiveTabIndex == 1)
            {
                BindStore2();
            }
        }

        /// <summary>
        /// 查询条件改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Search_Change(object sender, DirectEventArgs e)
        {
            // The chosen condition name decides which single filter control is shown, and each
            // case hides the other seven. Hiding does not clear a control, and
            // BindStore1/BindStore2 read every filter, so a value picked under an earlier
            // condition still takes part in the query.
            switch (ComboBox1.SelectedItem.Value.ToString())
            {
                // The subject text field has no store, so nothing is bound before it is shown.
                case "主题": ZT.Show();
                    FZR.Hidden = true;
                    KH.Hidden = true;
                    LXR.Hidden = true;
                    JNRLX.Hidden = true;
                    RLLX.Hidden = true;
                    JNRInfomation.Hidden = true;
                    XCTX.Hidden = true;
                    break;
                // The lookup-backed cases fill their store before showing the combo, so each list
                // is loaded only when that condition is first picked.
                case "负责人":
                    BindSFZR();
                    ZT.Hidden = true;
                    FZR.Show();
                    KH.Hidden = true;
                    LXR.Hidden = true;
                    JNRLX.Hidden = true;
                    RLLX.Hidden = true;
                    JNRInfomation.Hidden = true;
                    XCTX.Hidden = true;
                    break;
                case "客户":
                    BindSKH();
                    ZT.Hidden = true;
                    FZR.Hidden = true;
                    KH.Show();
                    LXR.Hidden = true;
                    JNRLX.Hidden = true;
                    RLLX.Hidden = true;
                    JNRInfomation.Hidden = true;
                    XCTX.Hidden = true;
                    break;
                case "联系人":
                    BindSLXR();
                    ZT.Hidden = true;
                    FZR.Hidden = true;
                    KH.Hidden = true;
                    LXR.Show();
                    JNRLX.Hidden = true;
                    RLLX.Hidden = true;
                    JNRInfomation.Hidden = true;
                    XCTX.Hidden = true;
                    break;
                case "纪念日类型":
                    BindSJNRLX();
                    ZT.Hidden = true;
                    FZR.Hidden = true;
                    KH.Hidden = true;
                    LXR.Hidden = true;
                    JNRLX.Show();
                    RLLX.Hidden = true;
                    JNRInfomation.Hidden = true;
                    XCTX.Hidden = true;
                    break;
                // No store is bound for the calendar-type combo before it is shown.
                case "日历类型":
                    ZT.Hidden = true;
                    FZR.Hidden = true;
                    KH.Hidden = true;
                    LXR.Hidden = true;
                    JNRLX.Hidden = true;
                    RLLX.Show();
                    JNRInfomation.Hidden = true;
                    XCTX.Hidden = true;
                    break;
                case "纪念日": BindSJNR();
                    ZT.Hidden = true;
                    FZR.Hidden = true;
                    KH.Hidden = true;
                    LXR.Hidden = true;
                    JNRLX.Hidden = true;
                    RLLX.Hidden = true;
                    JNRInfomation.Show();
                    XCTX.Hidden = true;
                    break;
                // This shows the panel holding XCTXStart and XCTXEnd, which BindStore1/BindStore2
                // pass as the reminder date range.
                case "提醒日期":
                    ZT.Hidden = true;
                    FZR.Hidden = true;
                    KH.Hidden = true;
                    LXR.Hidden = true;
                    JNRLX.Hidden = true;
                    RLLX.Hidden = true;
                    JNRInfomation.Hidden = true;
                    XCTX.Show();
                    break;
                default: break;
            }
        }
        #endregion

        #region 下拉框绑定方法
        /// <summary>
        /// 绑定Store纪念日名称
        /// </summary>
        public void BindSJNR()
        {
            // This list is filled only from Search_Change, so the anniversary combo stays empty
            // until its condition is chosen.
            SJNR.DataSource = CustomerJNRMethod.GetAll("");
            SJNR.DataBind();
        }
        /// <summary>
        /// 绑定Store纪念日类型
        /// </summary>
        public void BindSJNRLX()
        {
            // Anniversary types come from FLMethod.Get, with the category text as the first
            // argument.
            SJNRLX.DataSource = FLMethod.Get("纪念日类型", "", "");
            SJNRLX.DataBind();
        }
        /// <summary>
        /// 绑定Store联系人
        /// </summary>
        public void BindSLXR()
        {
            // Contacts are fetched with the current account as the second argument.
            SLXR.DataSource = Customer_LXRMethod.GetLXR("", hidAccount.Value.ToString());
            SLXR.DataBind();
        }
        /// <summary>
        /// 绑定Store负责人
        /// </summary>
        public void BindSFZR()
        {
            // Unlike customers and contacts, the responsible-person list is fetched without the
            // account.
            SFZR.DataSource = UserInfoMethod.Get("", "");
            SFZR.DataBind();
        }
        /// <summary>
        /// 绑定Store客户
        /// </summary>
        public void BindSKH()
        {
            // Customers are fetched for the current account, and this also runs from Page_Load on
            // every request.
            SKH.DataSource = CustomerMethod.GetCustomerInfo(hidAccount.Value.ToString());
            SKH.DataBind();
        }
        #endregion

        #region 纪念日共享
        /// <summary>
        /// Removes the share entries for each row selected in GridPanel1, passing the current
        /// account. Because each selected row adds to either n or f, the success test reduces to n
        /// &gt; 0. For example, 3 selected with 1 removed and 2 returning 0 gives n=1 and reports
        /// success; only all-zero results show the failure text.
        /// </summary>
        protected void QXGX_Click(object sender, DirectEventArgs e)
        {
            RowSelectionModel sm = GridPanel1.SelectionModel.Primary as RowSelectionModel;
            if (sm.SelectedRows.Count <= 0)
            {
                Ext.Net.X.Msg.Alert("提示", "请选择取消共享的客户纪念日！").Show();
                return;
            }
            else
            {
                int n = 0, f = 0;

                foreach (SelectedRow row in sm.SelectedRows)
                {
                    // A return of 0 counts as a failure, and the message below puts that down to
                    // the current account not being the one that set up the share.
                    if (Customer_GXMethod.Delete(row.RecordID, hidAccount.Value.ToString()) > 0)
                    {
                        n = n + 1;
                    }
                    else
                    {
                        f = f + 1;
                    }
                }
                if (n > 0 || f == 0)
                {
                    BindStore1();
                    Ext.Net.X.Msg.Alert("提示", "取消共享成功！").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "只有设置共享的人员才能取消共享！").Show();
                }
            }
        }
        /// <summary>
        /// Pairs every anniversary selected in GridPanel1 with every user selected in GridPanel2,
        /// so 2 records and 3 users give 6 candidate pairs. Pairs for which CheckAdd is true are
        /// skipped and counted neither way, so if all 6 already exist then n=0 and f=0, and the
        /// save still reports success and closes Window1.
        /// </summary>
        protected void SaveGX_Click(object sender, DirectEventArgs e)
        {
            int n = 0, f = 0;
            RowSelectionModel sm = GridPanel1.SelectionModel.Primary as RowSelectionModel;
            RowSelectionModel sm1 = GridPanel2.SelectionModel.Primary as RowSelectionModel;
            // Only the user selection is checked here, because GX_Click refuses to open Window1
            // without a selected anniversary.
            if (sm1.SelectedRows.Count <= 0)
            {
                Ext.Net.X.Msg.Alert("提示", "请选择共享人员！").Show();
                return;
            }
            else
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    foreach (SelectedRow row1 in sm1.SelectedRows)
                    {
                        if (!Customer_GXMethod.CheckAdd(row.RecordID, row1.RecordID))
                        {
                            // The current account is stored as the sharer, and "纪念日" is passed as
                            // the type of the shared item.
                            if (Customer_GXMethod.Add(row.RecordID, row1.RecordID, hidAccount.Value.ToString(), "纪念日") > 0)
                            {
                                n = n + 1;
                            }
                            else
                            {
                                f = f + 1;
                            }
                        }
                    }
                }
            }
            // Success means at least one share was added or nothing failed. The grid is rebound so
            // share changes show up.
            if (n > 0 || f == 0)
            {
                BindStore1();
                Window1.Hidden = true;
                Ext.Net.X.Msg.Alert("提示", "保存成功！").Show();
            }
            else
            {
                Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
            }
        }
        /// <summary>
        /// XMSearch, BMSearch and ZWSearch are client-callable direct methods for the name,
        /// department and position filters. All three just rebind Store3, because BindStore3 reads
        /// all three filters together.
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
        /// Fills the department and position filter combos for Window1, and is called each time
        /// GX_Click opens it.
        /// </summary>
        public void BindView()
        {
            SBMSearch.DataSource = DepartmentMethod.Get("", "");
            SBMSearch.DataBind();
            SZWSearch.DataSource = PostionMethod.Get("", "");
            SZWSearch.DataBind();
        }

        public void BindStore3()
        {
            // Lists users other than the current account. The name text passes through SafetyStr,
            // and a department or position with no selected value is sent as an empty string.
            Store3.DataSource = UserInfoMethod.GetNotMe(hidAccount.Value.ToString(), CommonMather.SafetyStr(txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value, cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value);
            Store3.DataBind();
        }
        /// <summary>
        /// Paging and refresh of the user grid go through the same filter-reading bind.
        /// </summary>
        protected void Store3_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            BindStore3();
        }
        #endregion

        #region 纪念日共享
        /// <summary>
        /// 纪念日共享
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GX_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            // Sharing needs at least one anniversary selected before the window opens.
            RowSelectionModel sm = GridPanel1.SelectionModel.Primary as RowSelectionModel;
            if (sm.SelectedRows.Count <= 0)
            {
                Ext.Net.X.Msg.Alert("提示", "请选择共享的客户纪念日！").Show();
                return;
            }
            // The filter lists and user list are loaded before Show, so the window opens with
            // current data.
            BindView();
            BindStore3();
            Window1.Show();
        }
        #endregion

        #region 删除纪念日
        /// <summary>
        /// 删除纪念日
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Delete_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            // Deletes the selected anniversaries, skipping every row for which CheckAdd(id, "") is
            // true.
            RowSelectionModel sm = GridPanel1.SelectionModel.Primary as RowSelectionModel;
            if (sm.SelectedRows.Count <= 0)
            {
                Ext.Net.X.Msg.Alert("提示", "请先选择要删除的数据！").Show();
                return;
            }
            int count = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // Skipped rows add nothing to count and get no message of their own.
                if (!Customer_GXMethod.CheckAdd(row.RecordID, ""))
                {
                    count = count + CustomerJNRMethod.Delete(row.RecordID);
                }
            }
            // Success is reported when any row was deleted. For example, 3 selected with 1 skipped
            // and 2 deleted gives count=2 and "删除成功", while the skipped row stays.
            if (count <= 0)
            {
                Ext.Net.X.Msg.Alert("提示", "删除失败,可能所选删除纪念日中有共享纪念日！").Show();
                return;
            }
            BindStore1();
            Ext.Net.X.Msg.Alert("提示", "删除成功！").Show();
        }
        #endregion

        #region 分页、排序绑定纪念日
        /// <summary>
        /// 绑定Store1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Store1_RefreshData(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            // Paging and sorting of the own-records grid rebind with the current filters.
            BindStore1();
        }
        /// <summary>
        /// 绑定纪念日
        /// </summary>
        public void BindStore1()
        {
            // Each filter is read in its own try/catch, so a combo with no selected item gives ""
            // and the rest of the query still runs. For FZR, ToString() is called on the value
            // first, so a null value there throws and the catch supplies "".
            string FZRStr = "";
            try
            {
                FZRStr = FZR.SelectedItem.Value.ToString() == null ? "" : FZR.SelectedItem.Value.ToString();
            }
            catch (Exception ex) { FZRStr = ""; }
            string KHStr = "";
            try
            { KHStr = KH.SelectedItem.Value == null ? "" : KH.SelectedItem.Value; }
            catch (Exception ex) { KHStr = ""; }
            string LXRStr = "";
            try
            { LXRStr = LXR.SelectedItem.Value == null ? "" : LXR.SelectedItem.Value; }
            catch (Exception ex) { LXRStr = ""; }
            string JNRLXStr = "";
            try
            { JNRLXStr = JNRLX.SelectedItem.Value == null ? "" : JNRLX.SelectedItem.Value; }
            catch (Exception ex) { JNRLXStr = ""; }
            string RLLXStr = "";
            try
            {
                RLLXStr = RLLX.SelectedItem.Value == null ? "" : RLLX.SelectedItem.Value;
            }
            catch (Exception ex) { RLLXStr = ""; }
            string JNRStr = "";
            try
            {
                JNRStr = JNRInfomation.SelectedItem.Value == null ? "" : JNRInfomation.SelectedItem.Value;
            }
            catch (Exception ex) { JNRStr = ""; }
            // Arguments go in a fixed order: account, the four quick-filter hidden fields (at most
            // one is non-empty after KSCXMethod), subject, the six combo values, then the date
            // range. Only the free-text fields go through SafetyStr.
            Store1.DataSource = CustomerJNRMethod.GetList(hidAccount.Value.ToString(), hifBY.Text, hifJR.Text, hifBZ.Text, hifMR.Text, CommonMather.SafetyStr(ZT.Text), FZRStr, KHStr, LXRStr, JNRLXStr, RLLXStr, JNRStr, CommonMather.SafetyStr(XCTXStart.Text), CommonMather.SafetyStr(XCTXEnd.Text));
            Store1.DataBind();
        }
        /// <summary>
        /// 绑定Store2
        /// </summary>
        public void BindStore2()
        {
            // This builds the same filters as BindStore1 and calls GetGX with the same argument
            // order, so a change to the filter set has to be made in both methods.
            string FZRStr = "";
            try
            {
                FZRStr = FZR.SelectedItem.Value.ToString() == null ? "" : FZR.SelectedItem.Value.ToString();
            }
            catch (Exception ex) { FZRStr = ""; }
            string KHStr = "";
            try
            { KHStr = KH.SelectedItem.Value == null ? "" : KH.SelectedItem.Value; }
            catch (Exception ex) { KHStr = ""; }
            string LXRStr = "";
            try
            { LXRStr = LXR.SelectedItem.Value == null ? "" : LXR.SelectedItem.Value; }
            catch (Exception ex) { LXRStr = ""; }
            string JNRLXStr = "";
            try
            { JNRLXStr = JNRLX.SelectedItem.Value == null ? "" : JNRLX.SelectedItem.Value; }
            catch (Exception ex) { JNRLXStr = ""; }
            string RLLXStr = "";
            try
            {
                RLLXStr = RLLX.SelectedItem.Value == null ? "" : RLLX.SelectedItem.Value;
            }
            catch (Exception ex) { RLLXStr = ""; }
            string JNRStr = "";
            try
            {
                JNRStr = JNRInfomation.SelectedItem.Value == null ? "" : JNRInfomation.SelectedItem.Value;
            }
            catch (Exception ex) { JNRStr = ""; }
            Store2.DataSource = CustomerJNRMethod.GetGX(hidAccount.Value.ToString(), hifBY.Text, hifJR.Text, hifBZ.Text, hifMR.Text, CommonMather.SafetyStr(ZT.Text), FZRStr, KHStr, LXRStr, JNRLXStr, RLLXStr, JNRStr, CommonMather.SafetyStr(XCTXStart.Text), CommonMather.SafetyStr(XCTXEnd.Text));
            Store2.DataBind();
        }
        #endregion

        #region 切换Tab事件
        /// <summary>
        /// 切换Tab事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ChageTab_Click(object sender, DirectEventArgs e)
        {
            // Switching tabs rebinds the newly active grid so it reflects the current filters and
            // quick filter.
            if (TabPanel1.ActiveTabIndex == 0)
            {
                BindStore1();
            }
            else if (TabPanel1.ActiveTabIndex == 1)
            {
                BindStore2();
            }
        }
        #endregion

        #region 新增、编辑纪念日
        /// <summary>
        /// 新增纪念日
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AddKHJNR_Click(object sender, DirectEventArgs e)
        {
            // Window5 loads AddJNR.aspx with only the account, while Command uses the same page
            // with an added Id for editing.
            Window5.AutoLoad.Url = "~/CRMManger/AddJNR.aspx?Account=" + hidAccount.Value.ToString();
            Window5.Render();
            Window5.Show();
        }
        /// <summary>
        /// Rebinds Store1 before hiding Window5 so changes made there show in the own-records grid;
        /// Store2 is not refreshed here.
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在关闭中，请稍后...</span>", Timeout = 60000)]
        public void Window5Close()
        {
            BindStore1();
            Window5.Hidden = true;
        }
        #endregion

        #region 筛选
        /// <summary>
        /// 筛选
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void KSCXMethod()
        {
            // Radio 0 clears all four hidden markers. Radios 1 to 4 each set exactly one marker to
            // its label (this month in hifBY, today in hifJR, this week in hifBZ, tomorrow in
            // hifMR) and clear the others. The markers stay in the hidden fields, so later
            // searches, tab switches and paging keep the quick filter. If no radio is checked,
            // nothing changes and nothing rebinds.
            if (TabPanel1.ActiveTabIndex == 0)
            {
                if (KSCX.Items[0].Checked)
                {
                    hifBY.Text = "";
                    hifJR.Text = "";
                    hifBZ.Text = "";
                    hifMR.Text = "";
                    BindStore1();
                }
                else if (KSCX.Items[1].Checked)
                {
                    hifBY.Text = "本月提醒";
                    hifJR.Text = "";
                    hifBZ.Text = "";
                    hifMR.Text = "";
                    BindStore1();
                }
                else if (KSCX.Items[2].Checked)
                {
                    hifJR.Text = "今日提醒";
                    hifBY.Text = "";
                    hifBZ.Text = "";
                    hifMR.Text = "";
                    BindStore1();
                }
                else if (KSCX.Items[3].Checked)
                {
                    hifBZ.Text = "本周提醒";
                    hifBY.Text = "";
                    hifJR.Text = "";
                    hifMR.Text = "";
                    BindStore1();
                }
                else if (KSCX.Items[4].Checked)
                {
                    hifMR.Text = "明日提醒";
                    hifBY.Text = "";
                    hifJR.Text = "";
                    hifBZ.Text = "";
                    BindStore1();
                }
            }
            else if (TabPanel1.ActiveTabIndex == 1)
            {
                // This branch sets the same markers as tab 0 but rebinds the shared grid instead.
                if (KSCX.Items[0].Checked)
                {
                    hifBY.Text = "";
                    hifJR.Text = "";
                    hifBZ.Text = "";
                    hifMR.Text = "";
                    BindStore2();
                }
                else if (KSCX.Items[1].Checked)
                {
                    hifBY.Text = "本月提醒";
                    hifJR.Text = "";
                    hifBZ.Text = "";
                    hifMR.Text = "";
                    BindStore2();
                }
                else if (KSCX.Items[2].Checked)
                {
                    hifJR.Text = "今日提醒";
                    hifBY.Text = "";
                    hifBZ.Text = "";
                    hifMR.Text = "";
                    BindStore2();
                }
                else if (KSCX.Items[3].Checked)
                {
                    hifBZ.Text = "本周提醒";
                    hifBY.Text = "";
                    hifJR.Text = "";
                    hifMR.Text = "";
                    BindStore2();
                }
                else if (KSCX.Items[4].Checked)
                {
                    hifMR.Text = "明日提醒";
                    hifBY.Text = "";
                    hifJR.Text = "";
                    hifBZ.Text = "";
                    BindStore2();
                }
            }
        }
        #endregion

        #region 编辑纪念日
        /// <summary>
        /// Only the "Edit" command is handled. The row's Id from ExtraParams is appended so
        /// AddJNR.aspx opens that record.
        /// </summary>
        protected void Command(object sender, Ext.Net.DirectEventArgs e)
        {
            if (e.ExtraParams["command"].ToString() == "Edit")
            {
                Window5.AutoLoad.Url = "~/CRMManger/AddJNR.aspx?Account=" + hidAccount.Value.ToString() + "&Id=" + e.ExtraParams["Id"].ToString();
                Window5.Render();
                Window5.Show();
            }
        }


        #endregion

        #region 绑定Store2
        /// <summary>
        /// Paging of the shared grid rebinds with the current filters and quick filter.
        /// </summary>
        protected void Store2_RefreshData(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            BindStore2();
        }
        #endregion
    }
}
