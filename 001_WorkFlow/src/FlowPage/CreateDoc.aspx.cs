/*
 * On the first plain request, as opposed to a postback or an Ext.Net Ajax call, stores the folder
 * URL of this page in session. It then copies three query-string values into the page: the flow
 * id, an optional update marker and a display title.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace WorkFlow.FlowPage
{
    public class CreateDoc : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected System.Web.UI.HtmlControls.HtmlInputText UpdateType;

        protected System.Web.UI.HtmlControls.HtmlInputText WorkFlowViewXMLId;

        protected System.Web.UI.HtmlControls.HtmlGenericControl NameTitle;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && !Ext.Net.ExtNet.IsAjaxRequest)
            {
                string CurPageUrl = "http://" + Request.ServerVariables["HTTP_HOST"].ToString() + Request.ServerVariables["PATH_INFO"].ToString();
                int LastIndex = CurPageUrl.LastIndexOf("/");
                CurPageUrl = CurPageUrl.Substring(0, LastIndex);
                Session["URL"] = CurPageUrl;

                WorkFlowViewXMLId.Value = Request.QueryString["WorkFlowViewXMLId"];
                try
                {
                    // If UpdateInfo is absent, ToString throws and the field is left empty;
                    // WorkFlowList passes update only when CheckDoc finds a document.
                    UpdateType.Value = Request.QueryString["UpdateInfo"].ToString();
                }
                catch (Exception)
                {
                    UpdateType.Value = "";
                }

                try
                {
                    // Info arrives URL-encoded from WorkFlowList, so it is decoded and then
                    // HTML-encoded so that markup in a name shows as text; an absent Info is
                    // rethrown.
                    NameTitle.InnerHtml = HttpUtility.HtmlEncode(HttpUtility.UrlDecode(Request.QueryString["Info"].ToString()));
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}
