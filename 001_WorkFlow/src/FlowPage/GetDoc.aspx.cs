/*
 * Streams the stored binary document of one flow as the whole response. It reads WorkFlowViewXMLId
 * from the query string, selects DocContent from the Doc table with a parameterized query, and
 * writes the bytes. It ends the response afterwards. With no id the response ends empty, and with
 * no matching row nothing is written.
 */
using System;
using System.Data; 
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient; 

namespace WorkFlow.FlowPage
{
    public class GetDoc : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

            // Discards any buffered page output so only the document bytes reach the client.
            Response.Clear();
            string WorkFlowViewXMLId = Request.QueryString["WorkFlowViewXMLId"];
            if (WorkFlowViewXMLId == null || WorkFlowViewXMLId == "")
            {
                Response.End();
                return;
            }
            SqlConnection icn = new SqlConnection();

            icn = DBHelper.GetConnection();
            string sql = "select DocContent from Doc where WorkFlowViewXMLId=@WorkFlowViewXMLId";
            SqlCommand cman = new SqlCommand(sql, icn);
            // The id string is bound as an Int parameter, so it must parse as an integer when the
            // command runs.
            cman.Parameters.Add("@WorkFlowViewXMLId", SqlDbType.Int).Value = WorkFlowViewXMLId;
            icn.Open();
            try
            {
                SqlDataReader sdr = cman.ExecuteReader();
                if (sdr.Read())
                {
                    string name = sdr.GetValue(0).ToString();
                    // DocContent is cast straight to a byte array, so the column must hold binary
                    // data and not be NULL.
                    Response.BinaryWrite((byte[])sdr["DocContent"]);
                }
                sdr.Close();
            }
            finally
            {
                // Closes the connection even when reading throws.
                icn.Close();
            }

            // Ends the request here so the page's own markup is not appended after the document
            // bytes.
            Response.End();
        }
    }
}
