/*
 * Lists customer-care records for the signed-in account in two Ext.Net grids, Store1 on the first
 * tab and Store3 on the second, and lets the user add, edit, delete, share and unshare them.
 * Page_Load copies the account name into hidAccount on every request, and every data-layer call
 * takes it from there, so all queries are scoped to that account. Filter state is split between
 * the hidden fields hidWeek, hidMonth and hidGHLX, which KSCXMethod sets, and the visible search
 * controls that Search_Change shows one at a time. BindStore1 and BindStore3 read both sets of
 * filters. Sharing runs in two steps: GX_Click opens Window1 with the user list in Store4, then
 * SaveGX_Click pairs each record selected in GridPanel1 with each user selected in GridPanel3.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ext.Net;
using COADAL;
using System.Data.Common;

namespace WorkFlow.CRMManger
{
public partial class KHGH : System.Web.UI.Page
{
    /// <summary>
    /// hidAccount is filled before anything else because every binding below reads it. Store1 is
    /// bound only on a first, non-Ajax load, while Store2, the customer list, is rebound on every
    /// request including DirectEvents, so the customer combo has data whichever event runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        hidAccount.Value = User.Identity.Name;
        if (!IsPostBack && !ExtNet.IsAjaxRequest)
        {
            BindStore1();
        }
        Store2.DataSource = WorkFlowDAL.CustomerClass.CustomerMethod.GetCustomerInfo(hidAccount.Value.ToString());
        Store2.DataBind();
    }

    /// <summary>
    /// Loads AddKHGH.aspx into Window5 with only the account in the query string; Command loads the
    /// same page with the row's Id added.
    /// </summary>
    protected void Add_Click(object sender, DirectEventArgs e)
    {
        Window5.AutoLoad.Url = "~/CRMManger/AddKHGH.aspx?Account=" + hidAccount.Value.ToString();
        Window5.Render();
        Window5.Show();


    }
    /// <summary>
    /// Called from client script; it only hides Window5 and does not rebind any grid, so the grids
    /// show new data only after the next search or refresh.
    /// </summary>
    [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在关闭中，请稍后...</span>", Timeout = 60000)]
    public void Window5Close()
    {
        Window5.Hidden = true;
    }



    /// <summary>
    /// Items 0 to 6 of KSCX each pick one quick filter. The week, month and care-type values
    /// exclude one another: each branch sets one of them and clears the other two, and item 0
    /// clears all three. For example, with item 4 checked on tab 0, hidGHLX becomes "电话", hidWeek
    /// and hidMonth become empty, and Store1 is rebound. Each checked item triggers its own bind,
    /// and a later branch overwrites the values set by an earlier one. If the active tab is neither
    /// 0 nor 1, nothing happens.
    /// </summary>
    [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
    public void KSCXMethod()
    {
        if (TabPanel1.ActiveTabIndex == 0)
        {
            if (KSCX.Items[0].Checked)
            {
                hidWeek.Text = "";
                hidMonth.Text = "";
                hidGHLX.Text = "";
                BindStore1();
            }

            if (KSCX.Items[1].Checked)
            {
                hidWeek.Text = "本周关怀";
                hidMonth.Text = "";
                hidGHLX.Text = "";
                BindStore1();
            }

            if (KSCX.Items[2].Checked)
            {
                hidMonth.Text = "本月关怀";
                hidWeek.Text = "";
                hidGHLX.Text = "";
                BindStore1();
            }

            if (KSCX.Items[3].Checked)
            {
                hidGHLX.Text = "邮件";

                hidWeek.Text = "";
                hidMonth.Text = "";
                BindStore1();
            }
            if (KSCX.Items[4].Checked)
            {
                hidGHLX.Text = "电话";

                hidWeek.Text = "";
                hidMonth.Text = "";
                BindStore1();
            }
            if (KSCX.Items[5].Checked)
            {
                hidGHLX.Text = "短信";

                hidWeek.Text = "";
                hidMonth.Text = "";
                BindStore1();
            }
            if (KSCX.Items[6].Checked)
            {
                hidGHLX.Text = "其它";
                hidWeek.Text = "";
                hidMonth.Text = "";
                BindStore1();
            }

        }
        else if (TabPanel1.ActiveTabIndex == 1)
        {
            // Same mapping as the first tab, but it rebinds Store3 through BindStore3.
            if (KSCX.Items[0].Checked)
            {
                hidWeek.Text = "";
                hidMonth.Text = "";
                hidGHLX.Text = "";
                BindStore3();
            }

            if (KSCX.Items[1].Checked)
            {
                hidWeek.Text = "本周关怀";
                hidMonth.Text = "";
                hidGHLX.Text = "";
                BindStore3();
            }

            if (KSCX.Items[2].Checked)
            {
                hidMonth.Text = "本月关怀";
                hidWeek.Text = "";
                hidGHLX.Text = "";
                BindStore3();
            }

            if (KSCX.Items[3].Checked)
            {
                hidGHLX.Text = "邮件";

                hidWeek.Text = "";
                hidMonth.Text = "";
                BindStore3();
            }
            if (KSCX.Items[4].Checked)
            {
                hidGHLX.Text = "电话";

                hidWeek.Text = "";
                hidMonth.Text = "";
                BindStore3();
            }
            if (KSCX.Items[5].Checked)
            {
                hidGHLX.Text = "短信";

                hidWeek.Text = "";
                hidMonth.Text = "";
                BindStore3();
            }
            if (KSCX.Items[6].Checked)
            {
                hidGHLX.Text = "其它";
                hidWeek.Text = "";
                hidMonth.Text = "";
                BindStore3();
            }
        }

    }
    /// <summary>
    /// Each filter is read inside its own try block, so a control with no selection, where
    /// SelectedItem.Value is null and ToString throws, is sent as an empty string instead of
    /// aborting the bind. Free-text and date fields go through SafetyStr before reaching GetList.
    /// The arguments are, in order: account, week, month, care type, theme, customer, contact, care
    /// date start and end, executor, and creation date start and end.
    /// </summary>
    public void BindStore1()
    {
        string strWeek = "";
        try
        {
            strWeek = hidWeek.Text.ToString();
        }
        catch (Exception)
        {
            strWeek = "";
        }
        string strMonth = "";
        try
        {
            strMonth = hidMonth.Text.ToString();
        }
        catch (Exception)
        {
            strMonth = "";
        }
        string strGHLX = "";
        try
        {
            strGHLX = hidGHLX.Text.ToString();
        }
        catch (Exception)
        {
            strGHLX = "";
        }
        string strKH = "";
        try
        {
            strKH = KH.SelectedItem.Value.ToString();
        }
        catch (Exception)
        {
            strKH = "";
        }
        string strLXR = "";
        try
        {
            strLXR = LXR.SelectedItem.Value.ToString();
        }
        catch (Exception)
        {
            strLXR = "";
        }
        string strZXR = "";
        try
        {
            strZXR = ZXR.SelectedItem.Value.ToString();
        }
        catch (Exception)
        {
            strZXR = "";
        }
        // All filter controls are read whether or not Search_Change has hidden them, so a value
        // typed into a now-hidden field still narrows the result.
        Store1.DataSource = WorkFlowDAL.Customer_GHClass.Customer_GHMethod.GetList(hidAccount.Value.ToString(), strWeek, strMonth, strGHLX, COADAL.Common.CommonMather.SafetyStr(GHZT.Text), strKH, strLXR, COADAL.Common.CommonMather.SafetyStr(GHRQStart.Text), COADAL.Common.CommonMather.SafetyStr(GHRQEnd.Text), strZXR, COADAL.Common.CommonMather.SafetyStr(CJRQStart.Text), COADAL.Common.CommonMather.SafetyStr(CJRQEnd.Text));
        Store1.DataBind();
    }

    /// <summary>
    /// Reads exactly the same filters as BindStore1 but fills Store3 through GetListGX. A change to
    /// how filters are read must be made in both methods, or the two tabs will filter differently.
    /// </summary>
    public void BindStore3()
    {
        string strWeek = "";
        try
        {
            strWeek = hidWeek.Text.ToString();
        }
        catch (Exception)
        {
            strWeek = "";
        }
        string strMonth = "";
        try
        {
            strMonth = hidMonth.Text.ToString();
        }
        catch (Exception)
        {
            strMonth = "";
        }
        string strGHLX = "";
        try
        {
            strGHLX = hidGHLX.Text.ToString();
        }
        catch (Exception)
        {
            strGHLX = "";
        }
        string strKH = "";
        try
        {
            strKH = KH.SelectedItem.Value.ToString();
        }
        catch (Exception)
        {
            strKH = "";
        }
        string strLXR = "";
        try
        {
            strLXR = LXR.SelectedItem.Value.ToString();
        }
        catch (Exception)
        {
            strLXR = "";
        }
        string strZXR = "";
        try
        {
            strZXR = ZXR.SelectedItem.Value.ToString();
        }
        catch (Exception)
        {
            strZXR = "";
        }
        Store3.DataSource = WorkFlowDAL.Customer_GHClass.Customer_GHMethod.GetListGX(hidAccount.Value.ToString(), strWeek, strMonth, strGHLX, COADAL.Common.CommonMather.SafetyStr(GHZT.Text), strKH, strLXR, COADAL.Common.CommonMather.SafetyStr(GHRQStart.Text), COADAL.Common.CommonMather.SafetyStr(GHRQEnd.Text), strZXR, COADAL.Common.CommonMather.SafetyStr(CJRQStart.Text), COADAL.Common.CommonMather.SafetyStr(CJRQEnd.Text));
        Store3.DataBind();
    }
    /// <summary>
    /// Rebinds only the grid on the active tab; the other tab keeps its old data until it is shown.
    /// </summary>
    protected void SearchInfo_Click(object sender, DirectEventArgs e)
    {
        if (TabPanel1.ActiveTabIndex == 0)
        {
            BindStore1();
        }
        else if (TabPanel1.ActiveTabIndex == 1)
        {
            BindStore3();
        }
    }


    /// <summary>
    /// Deletes the rows selected in GridPanel1. A row is deleted only when CheckAdd(id, "") returns
    /// false; otherwise it is skipped without a separate message. count adds up the values Delete
    /// returns, so failure is reported only when that total is zero. For example, with 3 rows
    /// selected, one skipped and two returning 1, count is 2 and success is shown.
    /// </summary>
    protected void Delete_Click(object sender, DirectEventArgs e)
    {
        RowSelectionModel sm = GridPanel1.SelectionModel.Primary as RowSelectionModel;
        if (sm.SelectedRows.Count <= 0)
        {
            ExtNet.Msg.Alert("提示", "请先选择要删除的数据！").Show();
            return;
        }
        int count = 0;
        foreach (SelectedRow row in sm.SelectedRows)
        {
            string strId = row.RecordID;
            if (!WorkFlowDAL.Customer_GXClass.Customer_GXMethod.CheckAdd(row.RecordID, ""))
            {
                count = count + WorkFlowDAL.Customer_GHClass.Customer_GHMethod.Delete(strId);
            }
        }
        if (count <= 0)
        {
            ExtNet.Msg.Alert("提示", "删除失败,可能所选删除客户关怀中有共享客户关怀！").Show();
            return;
        }
        // Only Store1 is rebound after a delete.
        BindStore1();
        ExtNet.Msg.Alert("提示", "删除成功！").Show();
    }
    /// <summary>
    /// Shows exactly one search control for the chosen field and hides the other five. The
    /// customer, contact and executor cases load their combo stores at the moment they are chosen.
    /// An unknown value falls to default and leaves visibility unchanged.
    /// </summary>
    protected void Search_Change(object sender, DirectEventArgs e)
    {
        switch (ComboBox1.SelectedItem.Value.ToString())
        {
            case "关怀主题":
                GHZT.Show();
                KH.Hidden = true;
                LXR.Hidden = true;
                PGHRQ.Hidden = true;
                ZXR.Hidden = true;
                PCJRQ.Hidden = true;
                break;
            case "客户":
                Store2.DataSource = WorkFlowDAL.CustomerClass.CustomerMethod.GetCustomerInfo(hidAccount.Value.ToString());
                Store2.DataBind();
                GHZT.Hidden = true;
                KH.Show();
                LXR.Hidden = true;
                PGHRQ.Hidden = true;
                ZXR.Hidden = true;
                PCJRQ.Hidden = true;
                break;
            case "联系人":
                // The contact and user lists are loaded with two empty arguments.
                SLXR.DataSource = WorkFlowDAL.Customer_LXRClass.Customer_LXRMethod.GetLXR("", "");
                SLXR.DataBind();
                GHZT.Hidden = true;
                KH.Hidden = true;
                LXR.Show();
                PGHRQ.Hidden = true;
                ZXR.Hidden = true;
                PCJRQ.Hidden = true;
                break;

            case "关怀日期":
                GHZT.Hidden = true;
                KH.Hidden = true;
                LXR.Hidden = true;
                PGHRQ.Show();
                ZXR.Hidden = true;
                PCJRQ.Hidden = true;
                break;

            case "执行人":
                SZXR.DataSource = WorkFlowDAL.UserInfoClass.UserInfoMethod.Get("", "");
                SZXR.DataBind();
                GHZT.Hidden = true;
                KH.Hidden = true;
                LXR.Hidden = true;
                PGHRQ.Hidden = true;
                ZXR.Show();
                PCJRQ.Hidden = true;
                break;

            case "创建时间":
                GHZT.Hidden = true;
                KH.Hidden = true;
                LXR.Hidden = true;
                PGHRQ.Hidden = true;
                ZXR.Hidden = true;
                PCJRQ.Show();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Lets client-side reloads and paging rerun the same binding with the current filter values.
    /// </summary>
    protected void Store1_RefreshData(object sender, StoreRefreshDataEventArgs e)
    {
        BindStore1();
    }
    protected void ChageTab_Click(object sender, DirectEventArgs e)
    {
        if (TabPanel1.ActiveTabIndex == 0)
        {
            BindStore1();
        }
        else if (TabPanel1.ActiveTabIndex == 1)
        {
            BindStore3();
        }
    }
    /// <summary>
    /// Handles only the "Edit" command. It opens AddKHGH.aspx with the row's Id taken from
    /// ExtraParams, which the grid must send along with "command".
    /// </summary>
    protected void Command(object sender, DirectEventArgs e)
    {
        if (e.ExtraParams["command"].ToString() == "Edit")
        {
            Window5.AutoLoad.Url = "~/CRMManger/AddKHGH.aspx?Account=" + hidAccount.Value.ToString() + "&Id=" + e.ExtraParams["Id"].ToString();
            Window5.Render();
            Window5.Show();
        }
    }
    protected void Store4_RefreshData(object sender, StoreRefreshDataEventArgs e)
    {
        BindStore4();
    }
    protected void Store3_RefreshData(object sender, StoreRefreshDataEventArgs e)
    {
        BindStore3();
    }

    /// <summary>
    /// Fills the share window's user list through GetNotMe for this account. The name text is
    /// trimmed and passed through SafetyStr, and a null department or position value becomes "".
    /// </summary>
    public void BindStore4()
    {
        Store4.DataSource = WorkFlowDAL.UserInfoClass.UserInfoMethod.GetNotMe(hidAccount.Value.ToString(), COADAL.Common.CommonMather.SafetyStr(txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value, cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value);
        Store4.DataBind();
    }

    /// <summary>
    /// XMSearch, BMSearch and ZWSearch each just rebind Store4, so any of the three filter controls
    /// reruns the same query with all three current values.
    /// </summary>
    [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
    public void XMSearch()
    {
        BindStore4();
    }

    [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
    public void BMSearch()
    {
        BindStore4();
    }

    [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
    public void ZWSearch()
    {
        BindStore4();
    }
    /// <summary>
    /// Fills the department and position combos used to filter the share list; GX_Click calls it
    /// before BindStore4.
    /// </summary>
    public void BindView()
    {
        SBMSearch.DataSource = WorkFlowDAL.DepartmentClass.DepartmentMethod.Get("", "");
        SBMSearch.DataBind();


        SZWSearch.DataSource = WorkFlowDAL.PostionClass.PostionMethod.Get("", "");
        SZWSearch.DataBind();
    }

    /// <summary>
    /// Needs at least one record selected in GridPanel1. It does not store that selection:
    /// SaveGX_Click reads GridPanel1 again when saving, so the records selected there at save time
    /// are the ones that get shared.
    /// </summary>
    protected void GX_Click(object sender, DirectEventArgs e)
    {

        RowSelectionModel sm = GridPanel1.SelectionModel.Primary as RowSelectionModel;

        if (sm.SelectedRows.Count <= 0)
        {
            ExtNet.Msg.Alert("提示", "请选择共享的客户关怀！").Show();
            return;
        }

        BindView();

        BindStore4();

        Window1.Show();
    }
    /// <summary>
    /// Removes this account's share for each selected record. Delete's return value decides success
    /// or failure for each row. Failure is shown only when no row succeeded and at least one
    /// failed. For example, 2 rows returning 0 and 1 give intCount 1, so success is shown; 2 rows
    /// both returning 0 give intFail 2, so the message about only the sharer being able to cancel
    /// is shown.
    /// </summary>
    protected void QXGX_Click(object sender, DirectEventArgs e)
    {
        RowSelectionModel sm = GridPanel1.SelectionModel.Primary as RowSelectionModel;

        if (sm.SelectedRows.Count <= 0)
        {
            ExtNet.Msg.Alert("提示", "请选择取消共享的客户关怀！").Show();
            return;
        }
        int intCount = 0, intFail = 0;
        foreach (SelectedRow row1 in sm.SelectedRows)
        {
            int intDeleted = WorkFlowDAL.Customer_GXClass.Customer_GXMethod.Delete(row1.RecordID, hidAccount.Value.ToString());

            if (intDeleted > 0)
            {
                intCount = intCount + 1;
            }
            else
            {
                intFail = intFail + 1;
            }

        }

        if (intCount > 0 || intFail == 0)
        {
            BindStore1();
            ExtNet.Msg.Alert("提示", "取消共享成功！").Show();
            return;
        }
        else
        {
            ExtNet.Msg.Alert("提示", "只有设置共享的人员才能取消共享！").Show();
            return;
        }
    }
    /// <summary>
    /// Tries every pair of record and user, so 2 records and 3 users give 6 pairs. A pair for which
    /// CheckAdd returns true is skipped and counted neither as added nor as failed. Only
    /// GridPanel3's selection is checked here; if GridPanel1 has no selection, the loop runs zero
    /// times and both counts stay zero.
    /// </summary>
    protected void SaveGX_Click(object sender, DirectEventArgs e)
    {
        int intCount = 0, intFail = 0;
        RowSelectionModel sm = GridPanel1.SelectionModel.Primary as RowSelectionModel;
        RowSelectionModel sm1 = GridPanel3.SelectionModel.Primary as RowSelectionModel;
        if (sm1.SelectedRows.Count <= 0)
        {
            ExtNet.Msg.Alert("提示", "请选择共享人员！").Show();
            return;
        }


        foreach (SelectedRow row1 in sm.SelectedRows)
        {
            foreach (SelectedRow row2 in sm1.SelectedRows)
            {
                if (!WorkFlowDAL.Customer_GXClass.Customer_GXMethod.CheckAdd(row1.RecordID, row2.RecordID))
                {
                    // Stores the pair with the current account and the fixed type string "客户关怀".
                    int intAdded = WorkFlowDAL.Customer_GXClass.Customer_GXMethod.Add(row1.RecordID, row2.RecordID, hidAccount.Value.ToString(), "客户关怀");
                    if (intAdded > 0)
                    {
                        intCount = intCount + 1;
                    }
                    else
                    {
                        intFail = intFail + 1;
                    }
                }
            }
        }



        // The result counts as success when anything was added or nothing failed, which includes
        // the case where every pair already existed. On success Window1 is closed and Store1 is
        // rebound.
        if (intCount > 0 || intFail == 0)
        {
            BindStore1();
            Window1.Hidden = true;
            ExtNet.Msg.Alert("提示", "保存成功！").Show();
            return;
        }
        else
        {
            ExtNet.Msg.Alert("提示", "保存失败！").Show();
            return;
        }


    }
}
}
