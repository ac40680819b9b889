/*
 * Streams the stored binary content of one workflow order back to the caller as the raw response
 * body. The order ID comes from the User_WorkFlow_Order_ID query string and is passed to the query
 * as a VarChar parameter. A missing or empty ID ends the response with no body.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using COADAL.Common;

namespace WorkFlow.FlowPage.WorkFlow_SPPage
{
    public partial class GetPrintCenter : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Clearing first keeps any buffered page markup out of the body, so only the bytes
            // written below reach the client.
            Response.Clear();
            string resId = Request.QueryString["User_WorkFlow_Order_ID"];
            if (resId == null || resId == "")
            {
                Response.End();
                return;
            }

            System.Data.SqlClient.SqlConnection sqlCon = new System.Data.SqlClient.SqlConnection();
            sqlCon = global::DBHelper.GetConnection();
            string s = "select WorkFlowInfo from User_WorkFlow_View where User_WorkFlow_Order_ID=@User_WorkFlow_Order_ID";
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(s, sqlCon);
            myCommand.Parameters.Add("@User_WorkFlow_Order_ID", System.Data.SqlDbType.VarChar).Value = resId;
            sqlCon.Open();
            try
            {
                System.Data.SqlClient.SqlDataReader myReader = myCommand.ExecuteReader();
                if (myReader.Read())
                {
                    myReader.GetValue(0).ToString();
                    // If no row matches, nothing is written and the response ends empty.
                    Response.BinaryWrite((byte[])myReader["WorkFlowInfo"]);
                }

                myReader.Close();
            }
            finally
            {
                // The finally block closes the connection even when the reader or the cast throws.
                sqlCon.Close();
            }

            Response.End();
        }

    }
}
