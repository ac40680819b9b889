/*
 * Sends ~/Tool/WebOffice_Setup.exe as a file download in place of rendering a page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace WorkFlow
{
    public partial class UpLoad : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            System.IO.FileInfo file = new System.IO.FileInfo(Server.MapPath("~/Tool/WebOffice_Setup.exe"));
            Response.Clear();
            Response.ClearHeaders();
            // With buffering off, the file goes to the client as it is written instead of being
            // held in memory first.
            Response.Buffer = false;
            Response.ContentType = "application/octet-stream";
            // The file name is URL-encoded as UTF-8 so that non-ASCII characters survive in the
            // header.
            Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(file.Name, System.Text.Encoding.UTF8));
            Response.AppendHeader("Content-Length", file.Length.ToString());
            Response.WriteFile(file.FullName);
            Response.Flush();
            // End stops the rest of the page lifecycle, so no page markup follows the file bytes.
            Response.End();
        }
    }
}
