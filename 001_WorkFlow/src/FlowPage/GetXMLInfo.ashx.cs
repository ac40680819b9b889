/*
 * Returns, as plain text, the view XML that WorkFlowViewXMLMethod.GetViewXML1 builds for the
 * URL-decoded NameInfo request value.
 */
using System.Web;
using System.Web.Services;
using WorkFlowDAL.WorkFlowClass;

namespace WorkFlow.FlowPage
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class GetXMLInfo : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            // A missing NameInfo value makes ToString throw.
            string Id = HttpUtility.UrlDecode(context.Request["NameInfo"].ToString());
            context.Response.Write(WorkFlowViewXMLMethod.GetViewXML1(Id));

        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a fresh handler instance for every request.
                return false;
            }
        }
    }
}
