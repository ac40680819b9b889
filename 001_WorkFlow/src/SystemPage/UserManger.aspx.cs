/*
 * Lists employees in Store1 via UserInfoMethod.GetEmployeeToUser, filtered by txtXMSearch,
 * cbBMSearch and cbZWSearch, and acts on the rows selected in GridPanel1. The same query runs on
 * first load, on store refresh, in each of the three search methods and after a successful Add,
 * Drop or Reset, so the current filters stay applied. Add looks up each selected row and calls
 * UserInfoMethod.Add, Drop calls Delete, and Reset calls Reset. Each counts the calls that return
 * a positive number and reports success if at least one did.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Ext.Net;
using COADAL.Common;
using System.Data.SqlClient;
using WorkFlowDAL.DepartmentClass;
using WorkFlowDAL.PostionClass;
using WorkFlowDAL.UserInfoClass;

namespace WorkFlow.SystemPage
{
    public partial class UserManger : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only on the first full load: binds the department and position stores behind the two
            // filter combos, then fills the grid once.
            if (!IsPostBack && !Ext.Net.X.IsAjaxRequest)
            {
                this.SBMSearch.DataSource = DepartmentMethod.Get("", "");
                SBMSearch.DataBind();
                this.SZWSearch.DataSource = PostionMethod.Get("", "");
                SZWSearch.DataBind();
                // A combo with nothing selected gives a null Value, which is replaced by "" before
                // the call; the fourth argument is "" here, while Add passes a RecordID there with
                // the other three empty.
                this.Store1.DataSource = UserInfoMethod.GetEmployeeToUser(CommonMather.SafetyStr(txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value
                  , cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value, "");
                Store1.DataBind();
            }
        }
        protected void Store1_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            // Runs when the store asks the server for fresh data, such as from paging, and repeats
            // the query with the current filter values.
            this.Store1.DataSource = UserInfoMethod.GetEmployeeToUser(CommonMather.SafetyStr(txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value
                     , cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value, "");
            this.Store1.DataBind();
        }
        /// <summary>
        /// 姓名查询
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void XMSearch()
        {
            // XMSearch, BMSearch and ZWSearch run the same query; each applies all three filters,
            // whichever control triggered it.
            this.Store1.DataSource = UserInfoMethod.GetEmployeeToUser(CommonMather.SafetyStr(txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value
             , cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value, "");
            this.Store1.DataBind();
        }
        /// <summary>
        /// 部门查询
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void BMSearch()
        {
            this.Store1.DataSource = UserInfoMethod.GetEmployeeToUser(CommonMather.SafetyStr(txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value
             , cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value, "");
            this.Store1.DataBind();
        }
        /// <summary>
        /// 职务查询
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void ZWSearch()
        {
            this.Store1.DataSource = UserInfoMethod.GetEmployeeToUser(CommonMather.SafetyStr(txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value
             , cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value, "");
            this.Store1.DataBind();
        }
        /// <summary>
        /// 设置权限
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在操作中，请稍后...</span>", Timeout = 60000)]
        public void Add()
        {
            // Counts successful inserts across all selected rows; only its being above zero
            // matters afterwards.
            int num = 0;
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // Fetches the employee for this RecordID with the other filters empty; each entity
                // returned leads to one Add call with RecordID, Name, BM and ZW.
                List<UserInfoEntity> list = UserInfoMethod.GetEmployeeToUser("", "", "", row.RecordID);
                foreach (UserInfoEntity entity in list)
                {
                    if (UserInfoMethod.Add(row.RecordID, entity.Name, entity.BM, entity.ZW) > 0)
                    {
                        num++;
                    }
                }
            }
            // With three rows selected and one insert succeeding, num is 1 and the success alert
            // shows; the failure alert, whose text blames existing users, appears whenever no Add
            // returned a positive count, whatever the cause.
            if (num > 0)
            {
                this.Store1.DataSource = UserInfoMethod.GetEmployeeToUser(CommonMather.SafetyStr(txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value
             , cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value, "");
                this.Store1.DataBind();
                // The grid is reloaded before the alert so it reflects the new state under the
                // same filters.
                Ext.Net.X.Msg.Alert("提示","设置成功！").Show();
            }
            else
            {
                X.Msg.Alert("提示", "设置失败,所选员工在用户表中已存在！").Show();
            }
        }
        /// <summary>
        /// 取消权限
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在操作中，请稍后...</span>", Timeout = 60000)]
        public void Drop()
        {
            // Counts rows for which Delete returned a positive number; rows that fail are not
            // reported one by one.
            int num = 0;
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                if (UserInfoMethod.Delete(row.RecordID) > 0)
                {
                    num++;
                }
            }
            // Partial success still counts as success: if any single Delete worked, the grid
            // reloads and the success alert shows.
            if (num > 0)
            {
                this.Store1.DataSource = UserInfoMethod.GetEmployeeToUser(CommonMather.SafetyStr(txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value
          , cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value, "");
                this.Store1.DataBind();
                Ext.Net.X.Msg.Alert("提示", "取消成功！").Show();
            }
            else
            {
                X.Msg.Alert("提示", "取消失败！").Show();
            }
        }

        /// <summary>
        /// 密码重置
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在操作中，请稍后...</span>", Timeout = 60000)]
        public void Reset()
        {
            // Counts rows whose Reset returned a positive number, the same pattern as Add and
            // Drop.
            int num = 0;
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                if (UserInfoMethod.Reset(row.RecordID) > 0)
                {
                    num++;
                }
            }
            if (num > 0)
            {
                this.Store1.DataSource = UserInfoMethod.GetEmployeeToUser(CommonMather.SafetyStr(txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value
          , cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value, "");
                this.Store1.DataBind();
                // The alert names a fixed initial password; this page does not set that value
                // itself.
                Ext.Net.X.Msg.Alert("提示", "密码重置成功,初始密码为 111 ！").Show();
            }
            else
            {
                // Shown only when no selected row was reset, including when no rows are selected.
                X.Msg.Alert("提示", "密码重置失败！").Show();
            }
        }
    }
}
