/*
 * Stores a workflow view from request values: it URL-decodes the info, name and ms parameters,
 * strips single quotes and the text "undefined" from info, passes all three to
 * WorkFlowViewXMLMethod.Add, and answers "1" when Add returns a positive count, otherwise "0".
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using WorkFlowDAL.WorkFlowClass;
using Ext.Net;
using System.Web.UI;

namespace WorkFlow.FlowPage
{
    /// <summary>
    /// XMLCreate 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class XMLCreate : System.Web.IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // Params searches query string, form, cookies and server variables; an absent
            // parameter yields null, so ToString throws.
            String infoXml = HttpUtility.UrlDecode(context.Request.Params["info"].ToString());
            String infoName = HttpUtility.UrlDecode(context.Request.Params["name"].ToString());
            String infoMS = HttpUtility.UrlDecode(context.Request.Params["ms"].ToString());
            infoXml = infoXml.Replace("'", "");
            infoXml = infoXml.Replace("undefined", "");
            int OK = WorkFlowViewXMLMethod.Add(infoXml, infoName, infoMS);
            if (OK > 0)
            {
                context.Response.Write("1");
            }
            else
            {
                context.Response.Write("0");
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
