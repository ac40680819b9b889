/*
 * Shows one workflow order, named by the User_WorkFlow_Order_ID query-string value, to the
 * signed-in user. On the first request it fills the title, creator and notes from Check_SP_yes,
 * then binds grvSPList and grvGTList from SPIsNoMethod. The order's '↑'-separated FileUploadInfo
 * feeds DataList1, where getfileextends picks an icon for each file; each grvSPList row's
 * comma-separated UpLoadFiles feeds a nested GridView4. Both lists download files from
 * ~/FlowPage/UpLoadFile through their XZOne command handlers, and LinkButton3 opens a print window
 * for the order.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using WorkFlowDAL.User_WorkFlow_View_LogClass;
using WorkFlowDAL.SPIsNoClass;

namespace WorkFlow.FlowPage.WorkFlow_SPPage
{
    public partial class SPIsYes : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            hifAccount.Value = User.Identity.Name;
            string curWwwPath = "http://" + Request.ServerVariables["HTTP_HOST"].ToString() + Request.ServerVariables["PATH_INFO"].ToString();
            int pos = curWwwPath.LastIndexOf("/");
            curWwwPath = curWwwPath.Substring(0, pos);
            Session["URL"] = curWwwPath;
            
            if (!IsPostBack)
            {
                // Read only on the first request; postbacks use the value kept in the
                // User_WorkFlow_Order_ID input, which the grid binders and the print link read.
                User_WorkFlow_Order_ID.Value = Request.QueryString["User_WorkFlow_Order_ID"].ToString();
                List<User_WorkFlow_View_LogEntity> WorkFlowViewList = User_WorkFlow_View_LogMethod.Check_SP_yes(User.Identity.Name, User_WorkFlow_Order_ID.Value);
                foreach (User_WorkFlow_View_LogEntity Info in WorkFlowViewList)
                {
                    User_WorkFlow_View_TitleInfo.InnerHtml = HttpUtility.HtmlEncode(Info.User_WorkFlow_View_TitleInfo.ToString());
                    // The title, creator name and notes are HTML-encoded before going into
                    // InnerHtml. The creation date is appended as it is.
                    CreateInfo.InnerHtml = "创建人：" + HttpUtility.HtmlEncode(Info.UserInfoName) + "&nbsp;&nbsp;&nbsp;&nbsp;创建时间："+ Info.User_WorkFlow_View_CreateDate;
                    Notes.InnerHtml = HttpUtility.HtmlEncode(Info.Notes.ToString());
                    if (Info.FileUploadInfo.ToString() != "")
                    {
                        string[] strArrayFile;
                        DataTable dt = new DataTable("Datas");
                        dt.Columns.Add("FileUploadInfo", System.Type.GetType("System.String"));
                        dt.Columns.Add("HZ", System.Type.GetType("System.String"));
                        // Drops the text after the last '↑' and splits the rest. For
                        // "a.doc↑b.pdf↑" this gives "a.doc" and "b.pdf". A non-empty value with no
                        // '↑' makes LastIndexOf return -1, and Substring then throws.
                        string WorkFlowInfofile = Info.FileUploadInfo.ToString().Substring(0, Info.FileUploadInfo.LastIndexOf('↑'));
                        strArrayFile = WorkFlowInfofile.Split('↑');
                        for (int i = 0; i < strArrayFile.Length; i++)
                        {
                            // Empty pieces, such as those between doubled separators, are skipped
                            // so no blank row reaches DataList1.
                            if (strArrayFile[i].ToString() != "")
                            {
                                // The HZ column holds the extension that DataList1_ItemDataBound
                                // reads from hifHZ to choose an icon.
                                dt.Rows.Add(new object[] { strArrayFile[i].ToString(), getfileextends(strArrayFile[i].ToString()) });
                            }
                        }
                        this.DataList1.DataSource = dt;
                        this.DataList1.DataBind();
                    }
                }
                // Both grids are bound only on the first request, inside the IsPostBack check.
                BindgrvSPList();
                BindgrvGTList();

            }
        }

        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            // Starts a client script calling openwindow2 with PrintInfo.aspx and the HTML-encoded
            // order id as Number, plus a title and the sizes 1366 by 800.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "openwindow2('PrintInfo.aspx?Number=" + Server.HtmlEncode(User_WorkFlow_Order_ID.Value) + "','打印','1366','800');", true);
        }

        private void BindgrvSPList()
        {
            this.grvSPList.DataSource = SPIsNoMethod.GetSPInfo(User_WorkFlow_Order_ID.Value);
            this.grvSPList.DataBind();
        }

        private void BindgrvGTList()
        {
            this.grvGTList.DataSource = SPIsNoMethod.GetGTInfo(User_WorkFlow_Order_ID.Value);
            this.grvGTList.DataBind();
        }

        /// <summary>
        /// Returns the text after the last '.', or null when the name has no dot or starts with
        /// one. "report.v2.pdf" gives "pdf", and ".txt" gives null.
        /// </summary>
        public static string getfileextends(string filename)
        {
            string fileextends = null;
            if (filename.IndexOf('.') > 0)
            {
                string[] strarray = filename.Split('.');
                fileextends = strarray[strarray.Length - 1];
            }
            return fileextends;
        }

        /// <summary>
        /// Handles the XZOne command of a nested GridView4. The CommandArgument is a file name
        /// under ~/FlowPage/UpLoadFile.
        /// </summary>
        protected void GridView4_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.ToString() == "XZOne")
            {

                GridViewRow gr = (GridViewRow)((LinkButton)e.CommandSource).NamingContainer;
                int i = gr.RowIndex;
                GridViewRow row = (GridViewRow)((GridView)sender).NamingContainer;
                GridView GridView4 = (GridView)row.FindControl("GridView4");
                try
                {
                    System.IO.FileInfo file = new System.IO.FileInfo(Server.MapPath("~/FlowPage/UpLoadFile/" + e.CommandArgument.ToString()));
                    Response.Clear();
                    Response.ClearHeaders();
                    Response.Buffer = false;
                    Response.ContentType = "application/octet-stream";
                    Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(file.Name, System.Text.Encoding.UTF8));
                    // FileInfo.Length throws when the file is absent, so a missing attachment goes
                    // to the alert branch before any body is written.
                    Response.AppendHeader("Content-Length", file.Length.ToString());
                    Response.WriteFile(file.FullName);
                    Response.Flush();
                    // Response.End ends the request by raising ThreadAbortException.
                    Response.End();
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // Rethrowing lets the abort from Response.End pass on, so a finished download
                    // never falls into the alert handler below.
                    throw;
                }
                catch (Exception)
                {
                    // Resets the content type set above so the alert script is sent as HTML.
                    Response.ContentType = "text/html";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('附件不存在！');", true);
                }

            }
        }

        protected void grvSPList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                System.Web.UI.WebControls.Label lblWeek = e.Row.FindControl("lblWeek") as System.Web.UI.WebControls.Label;
                System.Web.UI.WebControls.HiddenField hifSpDate = e.Row.FindControl("hifSpDate") as System.Web.UI.WebControls.HiddenField;
                string weekName = "";
                // Each data row's hidden hifSpDate must parse as a date, or DateTime.Parse throws
                // during binding.
                DateTime dt = DateTime.Parse(hifSpDate.Value.ToString());
                string week = dt.DayOfWeek.ToString();
                // Maps the English DayOfWeek name to a Chinese weekday label. A Saturday date, for
                // example, becomes 星期六.
                switch (week)
                {
                    case "Monday":
                        weekName = "星期一";
                        break;
                    case "Tuesday":
                        weekName = "星期二";
                        break;
                    case "Wednesday":
                        weekName = "星期三";
                        break;
                    case "Thursday":
                        weekName = "星期四";
                        break;
                    case "Friday":
                        weekName = "星期五";
                        break;
                    case "Saturday":
                        weekName = "星期六";
                        break;
                    case "Sunday":
                        weekName = "星期日";
                        break;
                    default:
                        break;
                }
                lblWeek.Text = weekName;

                DataTable dt2 = new DataTable("Datas");
                dt2.Columns.Add("UpLoadFiles", System.Type.GetType("System.String"));

                // Wraps the row's single bound item in a list, so the loop runs exactly once for
                // this row.
                List<SPIsNoEntity> SPInfo = new List<SPIsNoEntity> { (SPIsNoEntity)e.Row.DataItem };  //本行的审批历史信息
                foreach (SPIsNoEntity Info in SPInfo)
                {
                    if (Info.UpLoadFiles.ToString() != "")
                    {
                        string UpLoadFilesInfo = Info.UpLoadFiles.ToString();
                        // UpLoadFiles is split on commas and empty parts are skipped.
                        // "x.doc,,y.pdf," gives two rows.
                        string[] strArrayFile = UpLoadFilesInfo.Split(',');
                        for (int i = 0; i < strArrayFile.Length; i++)
                        {
                            if (strArrayFile[i].ToString() != "")
                            {
                                dt2.Rows.Add(new object[] { strArrayFile[i].ToString() });
                            }
                        }

                        // The nested GridView4 is bound only when UpLoadFiles is non-empty;
                        // otherwise it is left unbound for this row.
                        System.Web.UI.WebControls.GridView grvfile = e.Row.FindControl("GridView4") as System.Web.UI.WebControls.GridView;
                        grvfile.DataSource = dt2;
                        grvfile.DataBind();

                    }
                }
            }
        }

        protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            System.Web.UI.WebControls.ImageButton ImageButton1 = e.Item.FindControl("ImageButton1") as System.Web.UI.WebControls.ImageButton;
            System.Web.UI.WebControls.HiddenField hifHZ = e.Item.FindControl("hifHZ") as System.Web.UI.WebControls.HiddenField;
            // The match on the extension is case-sensitive, so "PNG" falls to the default icon. A
            // null extension from getfileextends also reaches the default case.
            switch (hifHZ.Value)
            {
                case "png":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "bmp":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "jpg":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "jpeg":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "gif":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "pdf":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/pdf.gif";
                    break;
                case "ppt":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/ppt.gif";
                    break;
                case "rar":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/rar.gif";
                    break;
                case "wav":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/wav.gif";
                    break;
                case "doc":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/doc.gif";
                    break;
                case "docx":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/doc.gif";
                    break;
                case "xls":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/xls.gif";
                    break;
                case "xlsx":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/xls.gif";
                    break;
                case "txt":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/txt.gif";
                    break;
                default:
                    ImageButton1.ImageUrl = "~/FlowPage/icon/uno.gif";
                    break;
            }
        }

        protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
        {
            if (e.CommandName.ToString() == "XZOne")
            {
                try
                {
                    // The File.Exists check comes first, so a missing file shows an alert and
                    // returns before the response is cleared.
                    if (!System.IO.File.Exists(Server.MapPath("~/FlowPage/UpLoadFile/" + e.CommandArgument.ToString())))
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('服务器上没有该文件！');", true);
                        return;
                    }
                    System.IO.FileInfo file = new System.IO.FileInfo(Server.MapPath("~/FlowPage/UpLoadFile/" + e.CommandArgument.ToString()));
                    Response.Clear();
                    Response.ClearHeaders();
                    Response.Buffer = false;
                    Response.ContentType = "application/octet-stream";
                    Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(file.Name, System.Text.Encoding.UTF8));
                    Response.AppendHeader("Content-Length", file.Length.ToString());
                    Response.WriteFile(file.FullName);
                    Response.Flush();
                    // The empty catch swallows any error from streaming. The ThreadAbortException
                    // raised by Response.End is raised again by the runtime when the catch ends,
                    // so the request still stops after the download.
                    Response.End();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
