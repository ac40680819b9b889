/*
 * Receives one posted file and stores its bytes in the Doc table, answering with plain text rather
 * than a rendered page. With UpdateType "update" it overwrites DocContent on the rows linked to
 * WorkFlowViewXMLId; with any other value it inserts a new row holding the title, a three-letter
 * type and that id. The reply is "succeed" after a stored file, or "No File Upload!" when the
 * request carries no file.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;

namespace WorkFlow.FlowPage
{
    public partial class upload : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Clearing first keeps any earlier buffered output out of the short text reply.
            Response.Clear();
            string ID = Request.Params["ID"];
            string DocTitle ="";
            string DocType="";
            string WorkFlowViewXMLId = Request.Params["WorkFlowViewXMLId"].ToString();
            string UpdateType = Request.Params["UpdateType"].ToString();
            string DocID = Request.Params["DocID"];
            DocType = Request.Params["DocType"];
            DocTitle = Request.Params["DocTitle"];//获取到前台传过来的DocTitle 
            if (DocType == "")//判断是否为空，如果是空为doc
                DocType = "doc";//"image""doc""excel""ppt""txt"

            // Only the first three letters are stored: "excel" becomes "exc", "image" becomes
            // "ima", and an empty value ends up as "doc".
            DocType = DocType.Substring(0, 3);
            
                
            if (Request.Files.Count > 0)
            {
                System.Web.HttpPostedFile file = Request.Files[0];
               
                int FileLength = file.ContentLength;
                // The buffer is sized from ContentLength and filled by a single Read call.
                byte[] rawData = new byte[FileLength];
                System.IO.Stream myStream = file.InputStream;
                myStream.Read(rawData, 0, FileLength);
                string mysql;
                SqlConnection con = new SqlConnection();
                con = DBHelper.GetConnection();
                if (UpdateType == "update")//如果是更新
                {
                    mysql = "update Doc Set DocContent  = @FImage where WorkFlowViewXMLId = @WorkFlowViewXMLId";//写SQL更新语句
                    SqlCommand command = new SqlCommand(mysql, con);
                    // The Image type sends the raw bytes as binary data.
                    command.Parameters.Add("@FImage", SqlDbType.Image);
                    command.Parameters["@FImage"].Value = rawData;
                    command.Parameters.AddWithValue("@WorkFlowViewXMLId", WorkFlowViewXMLId);
                    con.Open();
                    try
                    {
                        command.ExecuteNonQuery();//执行SQL语句
                    }
                    finally
                    {
                        // The finally block closes the connection even when the statement fails,
                        // and the exception still propagates to the caller.
                        con.Close();
                        command.Dispose();
                    }

                }
                else
                {

                    // DocID is written as an empty string, and the title falls back to empty when
                    // it is not posted.
                    mysql = "Insert into Doc(DocID,DocTitle,DocType,DocContent,WorkFlowViewXMLId) values('',@DocTitle,@DocType,@FImage,@WorkFlowViewXMLId)";
                    
                    SqlCommand command = new SqlCommand(mysql, con);
                    command.Parameters.Add("@FImage", SqlDbType.Image);
                    command.Parameters["@FImage"].Value = rawData;
                    command.Parameters.AddWithValue("@DocTitle", DocTitle ?? "");
                    command.Parameters.AddWithValue("@DocType", DocType);
                    command.Parameters.AddWithValue("@WorkFlowViewXMLId", WorkFlowViewXMLId);
                    con.Open();
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    finally
                    {
                        con.Close();
                        command.Dispose();
                    }
                }
                Response.Write("succeed");
                // End stops the page here, so nothing is written after the marker text.
                Response.End();
            }
            else
            {
                Response.Write("No File Upload!");
            }

        }
    }
}
