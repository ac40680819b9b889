/*
 * Deletes the WorkFlowViewXML record named by the Id query value, then deletes the
 * WorkFlowViewList and WorkFlowViewList_LJXValue rows linked to it through WorkFlowViewXMLId.
 * After that, three group update calls each get that Id together with
 * CommonMather.GetId("WorkFlowViewXML"). The response type is set to text/plain, but nothing is
 * written.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using COADAL.Common;
using WorkFlowDAL.WorkFlowGroup_InfoClass;
using WorkFlowDAL.WorkFlowQZGroupClass;

namespace WorkFlow.FlowPage
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Delete_ViewXML_ViewList_ViewList_LJXValue : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // The Id query value is required: when it is absent, ToString throws before any row is
            // deleted.
            CommonMather.DeleteIn1("WorkFlowViewXML", "Id", context.Request.QueryString["Id"].ToString());
            CommonMather.DeleteIn1("WorkFlowViewList", "WorkFlowViewXMLId", context.Request.QueryString["Id"].ToString());
            CommonMather.DeleteIn1("WorkFlowViewList_LJXValue", "WorkFlowViewXMLId", context.Request.QueryString["Id"].ToString());
            // GetId runs after the three deletes, so its value reflects the table without the
            // removed row.
            WorkFlowGroup_InfoMethod.UpdateWorkFlowViewXMLId(context.Request.QueryString["Id"].ToString(), CommonMather.GetId("WorkFlowViewXML"));
            WorkFlowQZGroupMethod.UpdateWorkFlowViewXMLId(context.Request.QueryString["Id"].ToString(), CommonMather.GetId("WorkFlowViewXML"));
            WorkFlowQZGroupMethod.UpdateWorkFlowViewXMLId_Doc(context.Request.QueryString["Id"].ToString(), CommonMather.GetId("WorkFlowViewXML"));
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
