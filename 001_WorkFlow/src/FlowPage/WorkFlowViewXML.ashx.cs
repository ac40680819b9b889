/*
 * Dispatches on the command parameter. method1 writes each definition returned by Get("") as a
 * name-id pair, and method2 writes the ViewXML, Name and MS of the definition whose id is in
 * value, separated by ★. Any other or missing command writes nothing.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols; 
using System.Collections.Generic;

using WorkFlowDAL.WorkFlowClass;


namespace WorkFlow.FlowPage
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]

    public class WorkFlowViewXML :  System.Web.IHttpHandler
    {
        public void ProcessRequest(System.Web.HttpContext context)
        {
            if (context.Request["command"] != null)
	    {
              string command=context.Request["command"].ToString();
	      string value=context.Request["value"];

              switch (command)
              {
                   case "method1":
                      method1(context);
                      break;
                   case "method2":
                      method2(context);
                      break;
              }
           } 

        }
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        public void method1(System.Web.HttpContext context)
        {
            

            List<WorkFlowViewXMLEntity> ds = WorkFlowViewXMLMethod.Get("");
            foreach (WorkFlowViewXMLEntity e in ds)
            {
                // Each pair ends with a comma, so the output has a trailing comma; for example,
                // "A-1,B-2,".
                context.Response.Write(e.Name + "-" + e.Id + ",");
            }

        }

        public void method2(System.Web.HttpContext context)
        {
            string id = context.Request["value"].ToString();


            List<WorkFlowViewXMLEntity> ds = WorkFlowViewXMLMethod.GetViewXML(id);
            foreach (WorkFlowViewXMLEntity e in ds)
            {
                // If several rows are returned, their texts are written back to back with no
                // separator between rows.
                context.Response.Write(e.ViewXML + "★" + e.Name+ "★" + e.MS);
            }


        }


    
    
    
    }
}
