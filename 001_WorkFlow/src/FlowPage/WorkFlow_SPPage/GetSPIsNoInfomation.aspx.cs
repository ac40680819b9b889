/*
 * Writes the WorkFlowInfo bytes of the User_WorkFlow_View row matching the User_WorkFlow_Order_ID
 * query value as the raw response body. A missing or empty id ends the response with no body, and
 * only the first matching row is written.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;

namespace WorkFlow.FlowPage.WorkFlow_SPPage
{
    public partial class GetSPIsNoInfomation : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {


            Response.Clear();

            string Id = Request.QueryString["User_WorkFlow_Order_ID"];

            if (Id == null || Id == "")
            {
                Response.End();
                return;
            }

            

            SqlConnection myConn = new SqlConnection();
            myConn = DBHelper.GetConnection();

            string sql = "select WorkFlowInfo from User_WorkFlow_View where User_WorkFlow_Order_ID=@User_WorkFlow_Order_ID";


            SqlCommand command = new SqlCommand(sql, myConn);
            // The id is bound as a parameter instead of being joined into the SQL text.
            command.Parameters.Add("@User_WorkFlow_Order_ID", System.Data.SqlDbType.VarChar).Value = Id;
            myConn.Open();
            try
            {
                SqlDataReader sq = command.ExecuteReader();

                if (sq.Read())
                {
                    // The cast needs a non-null binary column value.
                    byte[] filedata = (byte[])sq["WorkFlowInfo"];

               

                    string info = sq.GetValue(0).ToString();

                    Response.BinaryWrite(filedata);

                }
                sq.Close();
            }
            finally
            {
                // Runs even if reading throws, so the connection is closed in every case.
                myConn.Close();
            }


            Response.End();

        
        }
    }
}
