/*
 * Each load saves this page's folder URL, built from the request's host and path, in session under
 * "URL".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace WorkFlow.FlowPage.WordOpen
{
    public partial class CreateDoc : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string url = "http://" + Request.ServerVariables["HTTP_HOST"].ToString() + Request.ServerVariables["PATH_INFO"].ToString();
            int index = url.LastIndexOf("/");
            url = url.Substring(0, index);

            Session["URL"] = url;
        }
    }
}
