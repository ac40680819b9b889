/*
 * Lists departments as plain text: it fetches them with two empty arguments and writes each as its
 * name, a hyphen and its id, then a comma.
 */
using System.Web;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.SessionState;
using WorkFlowDAL.DepartmentClass;

namespace WorkFlow.FlowPage
{
    /// <summary>
    /// GetDepartment 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class GetDepartment : System.Web.IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            List<DepartmentEntity> depts = DepartmentMethod.Get("", "");
            foreach (DepartmentEntity dept in depts)
            {
                // For departments Sales/3 and HR/7 the body becomes "Sales-3,HR-7," with a
                // trailing comma; an empty list gives an empty body.
                context.Response.Write(dept.Name + "-" + dept.Id + ",");
            }
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
