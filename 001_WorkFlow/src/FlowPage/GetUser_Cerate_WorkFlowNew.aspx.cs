/*
 * Streams the binary WorkFlowInfo column of the User_WorkFlow_View row whose Id equals the
 * UpdateId query-string value, writing the raw bytes as the whole response. A missing or empty
 * UpdateId ends the response with no body, and so does an Id that matches no row.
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

namespace WorkFlow.FlowPage
{
    public partial class GetUser_Cerate_WorkFlowNew : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Clearing first keeps any buffered page output out of the byte stream.
            Response.Clear();
            string UpdateId = Request.QueryString["UpdateId"];
            if (UpdateId == null || UpdateId == "")
            {
                Response.End();
                return;
            }
            SqlConnection myConn = new SqlConnection();
            myConn = DBHelper.GetConnection();
            string strTemp = "select WorkFlowInfo from User_WorkFlow_View where Id=@UpdateId";
            SqlCommand myCmd = new SqlCommand(strTemp, myConn);
            // The string is converted to an int when the command runs, so a non-numeric UpdateId
            // throws at ExecuteReader.
            myCmd.Parameters.Add("@UpdateId", SqlDbType.Int).Value = UpdateId;
            myConn.Open();
            try
            {
                SqlDataReader dr = myCmd.ExecuteReader();
                if (dr.Read())
                {
                    string id = dr.GetValue(0).ToString();
                    Response.BinaryWrite((byte[])dr["WorkFlowInfo"]);
                }
                dr.Close();
            }
            finally
            {
                // The finally closes the connection even when the read or the byte[] cast throws.
                myConn.Close();
            }
            Response.End();
        }
    }
}
