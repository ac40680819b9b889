/*
 * Records one signer for a branch. It decodes Name, LJXId and WorkFlowViewXMLId from the query
 * string, adds a row through WorkFlowViewListMethod.Add, then calls Update_LJXValues, and writes
 * no response body.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using WorkFlowDAL.WorkFlowViewListClass;
using WorkFlowDAL.WorkFlowViewList_LJXValueClass;



namespace WorkFlow.FlowPage
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]


    public class WorkFlowViewList : System.Web.IHttpHandler
    {

        public void ProcessRequest(System.Web.HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            String SPPersonXY = HttpUtility.UrlDecode(context.Request.QueryString["Name"].ToString());
            String LJXId = HttpUtility.UrlDecode(context.Request.QueryString["LJXId"].ToString());
            String WorkFlowViewXMLId = HttpUtility.UrlDecode(context.Request.QueryString["WorkFlowViewXMLId"].ToString());

            int added = 0;
            try
            {
                // Name is expected as two parts joined by '-'. With no '-', str[1] throws and the
                // catch adds the whole Name as the first value with the third left empty. If Add
                // had already succeeded, added is nonzero, so the catch only repeats
                // Update_LJXValues.
                string[] str = SPPersonXY.Split('-');
                added = WorkFlowViewListMethod.Add(str[0].ToString(), "", str[1].ToString(), WorkFlowViewXMLId, LJXId);
                WorkFlowViewListMethod.Update_LJXValues(LJXId, WorkFlowViewXMLId);
            }
            catch (Exception ex)
            {

                if (added == 0)
                    WorkFlowViewListMethod.Add(SPPersonXY, "", "", WorkFlowViewXMLId, LJXId);
                WorkFlowViewListMethod.Update_LJXValues(LJXId, WorkFlowViewXMLId);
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
