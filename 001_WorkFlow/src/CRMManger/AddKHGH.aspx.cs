/*
 * Backs a form that creates or edits one Customer_GH record. Each request sets hidAccount to the
 * signed-in user and rebinds Store2 for that account. On the first, non-Ajax load the page fills
 * SZXR, and if the query string has an Id it loads that record into the fields and keeps the Id in
 * UpdateId. Search rebinds SLXR for the chosen KH. Add_Click calls Update when UpdateId holds a
 * value and Add otherwise, and on success hides the parent frame's 'Window5'.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using COADAL.Common;
using Ext.Net;
using System.Xml.Linq;
using WorkFlowDAL.Customer_GHClass;
using WorkFlowDAL.Customer_LXRClass;
using WorkFlowDAL.CustomerClass;
using WorkFlowDAL.UserInfoClass;

namespace WorkFlow.CRMManger
{
    public partial class AddKHGH : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {          
            // This runs before BindStore2 because BindStore2 reads hidAccount.Value; moving it
            // after would filter Store2 by a stale or empty account.
            hidAccount.Value = User.Identity.Name;
            BindStore2();
            if (!Ext.Net.X.IsAjaxRequest && !IsPostBack)
            {
                BindSZXR();
                try
                {
                    // With no Id key, QueryString["Id"] is null and ToString() throws, so a new
                    // record goes through the catch below rather than this branch.
                    if (Request.QueryString["Id"].ToString() != "")
                    {
                        UpdateId.Value = Request.QueryString["Id"].ToString();                    
                        // If more than one entity comes back, each pass overwrites the fields, so
                        // the last one wins.
                        List<Customer_GHEntity> list = Customer_GHMethod.GetAll(UpdateId.Value.ToString());                       
                        foreach (Customer_GHEntity entity in  list)
                        {
                            GHZT.Text=entity.GHZT;
                            GHRQ.Text=entity.GHRQ;
                            KH.SelectedItem.Value = entity.KH;
                            // KH must be set first, since BindSLXR builds SLXR from
                            // KH.SelectedItem.Value; LXR can only take its value once SLXR is
                            // bound.
                            BindSLXR();
                            this.LXR.SelectedItem.Value = entity.LXR;
                            ZXR.SelectedItem.Value = entity.ZXR;
                            GHLC.SelectedItem.Value = entity.GHLX;
                            GHNR.Text = entity.GHNR;
                            KHFK.Text = entity.KHFK;
                            MSXX.Text = entity.MSXX;
                        }
                    }
                }
                catch (System.Exception)
                {
                    // Reached for a missing Id and for any failure while loading, so ZXR then
                    // defaults to the current user.
                    ZXR.SelectedItem.Value = User.Identity.Name;
                }
            }
        }
        public void BindSZXR()
        {           
            this.SZXR.DataSource = UserInfoMethod.Get("", "");
            SZXR.DataBind();
        }
        public void BindStore2()
        {
            this.Store2.DataSource =CustomerMethod.GetCustomerInfo(hidAccount.Value.ToString());
            Store2.DataBind();
        }
        public void BindSLXR()
        {
            // The list depends on both the KH selection and the account, so it is rebuilt whenever
            // KH changes (through Search).
            this.SLXR.DataSource = Customer_LXRMethod.GetLXR(KH.SelectedItem.Value.ToString(), hidAccount.Value.ToString());
            SLXR.DataBind();
        }
        /// <summary>
        /// Callable from client script; a mask with this text is shown while it runs, with a 60000
        /// ms (60 s) timeout.
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void Search()
        {
            BindSLXR();
        }
        protected void Add_Click(object sender, DirectEventArgs e)
        {
            // The check uses the result of CommonMather.SafetyStr, but GHZT.Text itself, not that
            // result, is what gets saved below.
            if (CommonMather.SafetyStr(GHZT.Text) == "")
            {
                Ext.Net.X.Msg.Alert("提示", "关怀主题不能为空！").Show();
                return;
            }
            string kh = "";
            try
            {
                // Reading the selection can throw when nothing is chosen; any exception becomes
                // "", which the next check rejects.
                kh = KH.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                kh = "";
            }
            if (kh == "")
            {
                Ext.Net.X.Msg.Alert("提示", "请选择一个客户！").Show();
                return;
            }
            string ghr = "";
            try
            {
                // Unlike kh, an empty ghr is not rejected and is saved as it is.
                ghr = ZXR.SelectedItem.Value.ToString();
            }
            catch (Exception)
            {
                ghr = "";
            }
            
            // UpdateId is only filled in Page_Load from the Id query value, so an empty value
            // means a new record.
            if (UpdateId.Value.ToString() != "")
            {
                // Any result above zero counts as saved; the last argument is the record Id.
                if (Customer_GHMethod.Update(GHZT.Text, GHRQ.Text.ToString(), kh, LXR.SelectedItem.Value, ghr, GHLC.SelectedItem.Value,COADAL.Common.CommonMather.SafetyStr(GHNR.Text), COADAL.Common.CommonMather.SafetyStr(KHFK.Text), COADAL.Common.CommonMather.SafetyStr(MSXX.Text), UpdateId.Value.ToString()) > 0)
                {
                    // The script runs after the alert closes and hides 'Window5' in the parent
                    // frame only if that component exists.
                    Ext.Net.X.Msg.Alert("提示", "保存成功！",
                    " var win = parent.Ext.getCmp('Window5');" +
                           "if (win) {" +
                           "win.hide();" +
            "}").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                }

            }
            else
            {
                // In this branch the last argument is the trimmed account instead of a record Id.
                if (Customer_GHMethod.Add(GHZT.Text, GHRQ.Text.ToString(), kh, LXR.SelectedItem.Value, ghr, GHLC.SelectedItem.Value, CommonMather.SafetyStr(GHNR.Text), CommonMather.SafetyStr(KHFK.Text), CommonMather.SafetyStr(MSXX.Text), hidAccount.Text.Trim()) > 0)
                {
                    Ext.Net.X.Msg.Alert("提示", "保存成功！",
                           " var win = parent.Ext.getCmp('Window5');" +
                           "if (win) {" +
                           "win.hide();" +
                           "}").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                }
            }
         }
    }
}
