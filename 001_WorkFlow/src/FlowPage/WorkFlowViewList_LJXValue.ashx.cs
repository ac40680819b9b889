/*
 * HTTP handler that passes LJXId, together with the URL-decoded LJXValues and WorkFlowViewXMLName,
 * to WorkFlowViewListMethod.Add_LJXValue, and writes no response body.
 */
using System.Web;
using System.Web.Services;
using WorkFlowDAL.WorkFlowViewListClass;

namespace WorkFlow.FlowPage
{
    /// <summary>
    /// WorkFlowViewList_LJXValue 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
  
    public class WorkFlowViewList_LJXValue : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            WorkFlowViewListMethod.Add_LJXValue(context.Request["LJXId"].ToString(), HttpUtility.UrlDecode(context.Request["LJXValues"].ToString()), HttpUtility.UrlDecode(context.Request["WorkFlowViewXMLName"].ToString()));
        }

        public bool IsReusable
        {
            get
            {
                // False, so instances are not pooled for reuse across requests.
                return false;
            }
        }
    }
}
