/*
 * Authenticates through an Ext.Net direct method. It rejects an empty account, then checks account
 * and password with UserInfoMethod.CheckUser. On success it issues a forms-authentication cookie
 * and redirects to Main.aspx with the account Base64-encoded by DBHelper in the query string.
 */
using System;
using Ext.Net;
using System.Data.SqlClient;
using COADAL.Common;
using WorkFlowDAL.UserInfoClass;

namespace WorkFlow
{
    public class Login : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected Ext.Net.ResourceManager ResourceManager1;

        protected Ext.Net.Window Window1;

        protected Ext.Net.TextField txtAccount;

        protected Ext.Net.TextField txtPSW;

        protected Ext.Net.Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [Ext.Net.DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在登录中，请稍后...</span>", Timeout = 60000)]
        public void LoginPage()
        {
            if(CommonMather.SafetyStr(txtAccount.Text.Trim())=="")
            {
                Ext.Net.ExtNet.Msg.Alert("提示", "账号不能为空！").Show();
                return;
            }

            // The account is trimmed but the password is passed exactly as typed.
            if (UserInfoMethod.CheckUser(txtAccount.Text.Trim(), txtPSW.Text))
            {
                // Passing false makes the cookie non-persistent, so it ends with the browser
                // session; the stored name is the SafetyStr-processed account.
                System.Web.Security.FormsAuthentication.SetAuthCookie(CommonMather.SafetyStr(txtAccount.Text.Trim()), false);
                Response.Redirect("~/Main.aspx?Account=" + DBHelper.SecurityEncodeBase64(CommonMather.SafetyStr(txtAccount.Text.Trim())));
            }
            else
            Ext.Net.ExtNet.Msg.Alert("提示", "登录失败！").Show();
        }
    }
}
