/*
 * Shows a read-only view of one Customer_GH record chosen by the Id query-string value. It loads
 * the Store2 and SLXR stores before selecting values in the KH and LXR combo boxes. If Id is
 * empty, or if anything throws (a missing Id key or a failed lookup), the response writes a script
 * that closes the browser window.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ext.Net;
using WorkFlowDAL.Customer_GHClass;

namespace WorkFlow.CRMManger
{
    public partial class LookGH : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
            try
            {
                // Request.QueryString returns null for a missing key, so ToString throws here and
                // the catch closes the window, just as for an empty Id.
                if (Request.QueryString["Id"].ToString() != "")
                {
                    List<Customer_GHEntity> GHInfo = Customer_GHMethod.GetAll(Request.QueryString["Id"].ToString());
                    foreach (Customer_GHEntity Info in GHInfo)
                    {
                        Store2.DataSource = WorkFlowDAL.CustomerClass.CustomerMethod.GetList("", "");
                        Store2.DataBind();
                        GHZT.Text = Info.GHZT;
                        GHRQ.Text = Info.GHRQ;
                        KH.SelectedItem.Value = Info.KH;
                        // SLXR is rebound from the KH value just set, so the LXR selection on the
                        // next line can match one of the items loaded for that KH.
                        SLXR.DataSource = WorkFlowDAL.Customer_LXRClass.Customer_LXRMethod.GetLXR(KH.SelectedItem.Value.ToString(), "");
                        SLXR.DataBind();
                        LXR.SelectedItem.Value = Info.LXR;
                        ZXR.SelectedItem.Value = Info.ZXR;
                        GHLC.SelectedItem.Value = Info.GHLX;
                        GHNR.Text = Info.GHNR;
                        KHFK.Text = Info.KHFK;
                        MSXX.Text = Info.MSXX;
                    }
                }
                else
                {
                    Response.Write("<script>window.close();</script>");
                }
            }
            catch (Exception)
            {
                Response.Write("<script>window.close();</script>");
            }
        }
    }
}
