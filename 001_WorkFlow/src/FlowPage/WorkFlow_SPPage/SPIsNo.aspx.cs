/*
 * Shows one workflow order for approval and records the decision. On first load it fills the
 * return-target and 过堂 recipient lists, the order's title, creator, notes and attachment icons,
 * and the 过堂 log; the approval log is rebound on every request. Uploaded attachments are saved to
 * the UpLoadFile folder under a name stamped with this request's time, and are tracked both in
 * ddlFilesView and in the "postfiles" session list. Saving an approval joins the listed file names
 * with commas and measures elapsed time from a start date read from the DAL. It writes a log row
 * only when the first radio option is chosen, and it may then mark the order ended. Attachment
 * links in the grids and the data list download files from the same folder by name.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using COADAL.Common;
using WorkFlowDAL;
using WorkFlowDAL.Common;
using System.IO;
using System.Collections.Generic;

namespace WorkFlow.FlowPage.WorkFlow_SPPage
{
    public class SPIsNo : System.Web.UI.Page
    {
        //本次请求的上传时间，保存的文件与列出的文件同名
        private DateTime UploadTime = DateTime.Now;
        /// <summary>
        /// Control fields are wired to the markup by matching ID; a renamed markup control leaves
        /// its field null.
        /// </summary>
        protected HtmlForm myform;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel6;
        protected LinkButton LinkButton3;
        protected HiddenField hifAccount;
        protected HtmlGenericControl User_WorkFlow_View_TitleInfo;
        protected HtmlGenericControl CreateInfo;
        protected HtmlGenericControl Notes;
        protected HtmlInputText User_WorkFlow_Order_ID;
        protected DataList DataList1;
        protected HtmlGenericControl SP;
        protected RadioButtonList RadioButtonList1;
        protected UpdatePanel UpdatePanel1;
        protected HtmlTable info;
        protected DropDownList ddlTHUser;
        protected UpdatePanel UpdatePanel2;
        protected TextBox txtNotes;
        protected FileUpload fupFilePath;
        protected Button btUpLoad;
        protected UpdatePanel UpdatePanel4;
        protected DropDownList ddlFilesView;
        protected UpdatePanel UpdatePanel3;
        protected ImageButton ibtDelete;
        protected Button btSaveSP;
        protected HtmlGenericControl GT;
        protected HtmlTable GTTable;
        protected DropDownList ddlGTDX;
        protected TextBox txtGTNotes;
        protected Button btSaveGT;
        protected GridView grvSPList;
        protected UpdatePanel UpdatePanel5;
        protected GridView grvGTList;

        /// <summary>
        /// The session URL is rebuilt on every request, while list and header binding happen only
        /// on first load; BindgrvSPList runs on postbacks too, so grvSPList_RowDataBound fires on
        /// each request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            hifAccount.Value = User.Identity.Name;
            //URL 动态赋值
            string url = "http://" + Request.ServerVariables["HTTP_HOST"].ToString() + Request.ServerVariables["PATH_INFO"].ToString();
            // Cuts the URL at its last '/' to drop the page name, e.g.
            // ".../WorkFlow_SPPage/SPIsNo.aspx" becomes ".../WorkFlow_SPPage".
            int strlen = url.LastIndexOf("/");
            url = url.Substring(0, strlen);
            Session["URL"] = url;
            if (!IsPostBack)
            {

                // The order ID is kept in a hidden input so postbacks still have it; every DAL
                // call on this page reads it from here rather than from the query string.
                User_WorkFlow_Order_ID.Value = Request.QueryString["User_WorkFlow_Order_ID"].ToString();
                //绑定退回人
                ddlTHUser.DataSource = WorkFlowDAL.UserInfoClass.UserInfoMethod.GetTH_User(User_WorkFlow_Order_ID.Value);
                ddlTHUser.DataTextField = "Name";
                ddlTHUser.DataValueField = "LoginAccount";
                ddlTHUser.DataBind();
                // Insert(0, string) adds an item whose text and value are both "发起人"; selecting it
                // makes the initiator entry the default ahead of the users returned by the DAL.
                ListItem li = new ListItem("发起人", "发起人");
                ddlTHUser.Items.Insert(0, li.Text);
                ddlTHUser.SelectedValue = li.Text;

                //绑定过堂对象
                ddlGTDX.DataSource = WorkFlowDAL.UserInfoClass.UserInfoMethod.GetTH_User(User_WorkFlow_Order_ID.Value);
                ddlGTDX.DataTextField = "Name";
                ddlGTDX.DataValueField = "LoginAccount";
                ddlGTDX.DataBind();
                ListItem li2 = new ListItem("发起人", "发起人");
                ddlGTDX.Items.Insert(0, li2.Text);
                ddlGTDX.SelectedValue = li2.Text;
                // Each returned entity overwrites the header fields and the attachment list, so
                // the last entity wins; an empty list leaves them as they are in the markup.
                List<WorkFlowDAL.User_WorkFlow_View_LogClass.User_WorkFlow_View_LogEntity> list = WorkFlowDAL.User_WorkFlow_View_LogClass.User_WorkFlow_View_LogMethod.Check_SP(User.Identity.Name, User_WorkFlow_Order_ID.Value);
                foreach (WorkFlowDAL.User_WorkFlow_View_LogClass.User_WorkFlow_View_LogEntity wfe in list)
                {

                    // Encoded before it is assigned to InnerHtml so that stored text shows as
                    // literal characters.
                    this.User_WorkFlow_View_TitleInfo.InnerHtml = HttpUtility.HtmlEncode(wfe.User_WorkFlow_View_TitleInfo.ToString());
                    this.CreateInfo.InnerHtml = "创建人：" + HttpUtility.HtmlEncode(wfe.UserInfoName) + "&nbsp;&nbsp;&nbsp;&nbsp;创建时间：" + wfe.User_WorkFlow_View_CreateDate;
                    this.Notes.InnerHtml = HttpUtility.HtmlEncode(wfe.Notes.ToString());

                    //判断上传附件是否为空和绑定相应类型的图片
                    if (wfe.FileUploadInfo.ToString() != "")
                    {
                        DataTable dt = new System.Data.DataTable("Datas");
                        dt.Columns.Add("FileUploadInfo", System.Type.GetType("System.String"));
                        dt.Columns.Add("HZ", System.Type.GetType("System.String"));
                        // FileUploadInfo holds names separated by '↑'; cutting at the last '↑'
                        // drops the trailing separator, e.g. "a.doc↑b.png↑" becomes "a.doc↑b.png",
                        // which gives rows (a.doc, doc) and (b.png, png).
                        string[] ss = wfe.FileUploadInfo.ToString().Substring(0, wfe.FileUploadInfo.LastIndexOf('↑')).Split('↑');
                        for (int i = 0; i < ss.Length; i++)
                        {
                            if (ss[i].ToString() != "")
                            {
                                // The HZ column is read back through hifHZ in
                                // DataList1_ItemDataBound to pick the icon.
                                dt.Rows.Add(new object[] { ss[i].ToString(), getfileextends(ss[i].ToString()) });
                            }
                        }

                        this.DataList1.DataSource = dt;
                        this.DataList1.DataBind();

                    }

                }

                // The 过堂 grid is bound here on first load and again only after btSaveGT_Click
                // succeeds.
                BindgrvGTList();
            }

            BindgrvSPList();
        }

        //绑定审批列表
        private void BindgrvSPList()
        {
            grvSPList.DataSource = WorkFlowDAL.SPIsNoClass.SPIsNoMethod.GetSPInfo(User_WorkFlow_Order_ID.Value);
            grvSPList.DataBind();
        }

        //绑定过堂列表
        private void BindgrvGTList()
        {
            grvGTList.DataSource = WorkFlowDAL.SPIsNoClass.SPIsNoMethod.GetGTInfo(User_WorkFlow_Order_ID.Value);
            grvGTList.DataBind();
        }

        /// <summary>
        /// Returns the text after the last '.', or null when there is no '.' or the only leading
        /// one is at index 0, e.g. "a.b.pdf" gives "pdf" and ".txt" gives null.
        /// </summary>
        public static string getfileextends(string filename)
        {
            string sFileExtends = null;
            if (filename.IndexOf('.') > 0)
            {
                String[] str = filename.Split('.');
                sFileExtends = str[str.Length - 1];
            }
            return sFileExtends;
        }
        /// <summary>
        /// Deletes the file whose name is selected in ddlFilesView from the upload folder, then
        /// removes that entry; once the list is empty, both the delete button and the list are
        /// hidden.
        /// </summary>
        protected void ibtDelete_Click(object sender, ImageClickEventArgs e)
        {
            string path = Server.MapPath("~/FlowPage/UpLoadFile/") + ddlFilesView.SelectedItem.Text.Trim(); //根路径

            File.Delete(path);
            ListItem li = new ListItem(ddlFilesView.SelectedItem.Text.Trim(), ddlFilesView.SelectedItem.Text.Trim());
            ddlFilesView.Items.Remove(li.Text);
            if (ddlFilesView.Items.Count == 0)
            {
                (UpdatePanel3.ContentTemplateContainer.FindControl("ibtDelete") as ImageButton).Visible = false;
                ddlFilesView.Visible = false;
            }
            // ListItem attributes are not kept in view state, so the title tooltips must be set
            // again after every change that re-renders the list.
            addTitle(ddlFilesView);
        }


        /// <summary>
        /// Rejects the upload if CheckUpLoadFile.Check flags any dot-separated segment of the name,
        /// not only the last one. Otherwise it saves the file, adds it to the list and the session,
        /// and shows the SP section.
        /// </summary>
        protected void btUpLoad_Click(object sender, EventArgs e)
        {
            try
            {
                if (fupFilePath.PostedFile.FileName != "")
                {
                    #region 判断上传附件中的文件格式
                    // Every segment is tested, so for "x.exe.doc" the middle "exe" is checked as
                    // well as "doc".
                    string[] fileArray = fupFilePath.FileName.Split('.');

                    string hz = string.Empty;
                    for (int i = 0; i < fileArray.Length; i++)
                    {
                        hz = fileArray[i].ToString();
                        if (CheckUpLoadFile.Check(hz.Trim().ToLower()))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('上传附件中不允许包含exe php htm html asp aspx bat cs dll pdb ocx js文件！');", true);
                            return;
                        }
                    }

                    #endregion

                    for (int i = 0; i < fileArray.Length; i++)
                    {
                        hz = fileArray[i].ToString();

                    }

                    for (int i = 0; i < fileArray.Length; i++)
                    {
                        hz = fileArray[i].ToString();

                    }

                    // After the loops hz holds the last segment, and only the first segment is
                    // kept before it, e.g. "plan.v2.docx" is saved as "plan(时间…).docx", dropping
                    // "v2"; the hh pattern is a 12-hour clock.
                    string filename = Server.MapPath("~/FlowPage/UpLoadFile/") + fileArray[0] + "(时间" + UploadTime.ToString("yyyy年MM月dd hh时mm分ss") + ")." + hz;

                    fupFilePath.PostedFile.SaveAs(filename);

                    ibtDelete.Visible = true;
                    ddlFilesView.Visible = true;

                    // Runs after SaveAs, so if saving throws, no list or session entry is added.
                    Addfile(fupFilePath.PostedFile, ref ddlFilesView);

                    addTitle(ddlFilesView);

                    SP.Style.Add("display", "block");
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('请先浏览要上传的附件！');", true);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception, from saving or from listing, ends in the same generic alert.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('上传附件失败,可能是文件太大或其它原因！');", true);
            }
        }


        /// <summary>
        /// Rebuilds the saved name from fupFilePath with the same rules and UploadTime as
        /// btUpLoad_Click, so the list text equals the name on disk. It appends the posted file to
        /// the session "postfiles" list and adds a text-only item to the dropdown.
        /// </summary>
        public void Addfile(HttpPostedFile postfile, ref DropDownList drop)
        {
            if (postfile.FileName != null)
            {
                string[] fileArray = fupFilePath.FileName.Split('.');

                string hz = string.Empty;
                for (int i = 0; i < fileArray.Length; i++)
                {
                    hz = fileArray[i].ToString();
                }

                string filename = fileArray[0] + "(时间" + UploadTime.ToString("yyyy年MM月dd hh时mm分ss") + ")." + hz;

                HttpContext ct = HttpContext.Current;
                ArrayList al;
                // The list is created on first use and then grows with each upload for the rest of
                // the session.
                if (ct.Session["postfiles"] == null)
                {
                    al = new ArrayList();
                }
                else
                {
                    al = (ArrayList)ct.Session["postfiles"];
                }

                al.Add(postfile);
                ct.Session["postfiles"] = al;

                ListItem li = new ListItem();
                li.Text = filename;

                drop.Items.Add(li);
            }
        }

        /// <summary>
        /// Sets each option's title attribute to its text, which browsers show as a hover tooltip.
        /// </summary>
        private void addTitle(DropDownList ddl)
        {
            foreach (ListItem item in ddl.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }

        /// <summary>
        /// Item 1 shows the info table and prefills the notes with "退回至：" plus the chosen return
        /// user. If reading the selection throws, the notes are cleared. Item 0 sets the notes to
        /// "同意" and hides the table.
        /// </summary>
        protected void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RadioButtonList1.Items[1].Selected)
            {
                info.Style.Add("display", "block");
                try
                {
                    this.txtNotes.Text = "退回至：" + ddlTHUser.SelectedItem.Text.Trim();
                }
                catch (Exception ex)
                {
                    this.txtNotes.Text = "";
                }
            }
            else if (RadioButtonList1.Items[0].Selected)
            {
                this.txtNotes.Text = "同意";
                info.Style.Add("display", "none");
            }
        }

        /// <summary>
        /// Overwrites whatever the user typed, so the notes always name the currently selected
        /// return target.
        /// </summary>
        protected void ddlTHUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.txtNotes.Text = "退回至：" + ddlTHUser.SelectedItem.Text.Trim();
        }

        /// <summary>
        /// Requires one of the first two radio items to be selected. It then builds the attachment
        /// list and elapsed time, and saves only when item 0 is chosen; with item 1 it computes
        /// both values and stops.
        /// </summary>
        protected void btSaveSP_Click(object sender, EventArgs e)
        {
            if (!RadioButtonList1.Items[0].Selected && !RadioButtonList1.Items[1].Selected)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('请选择一个类别！');", true);
                return;
            }

            string str = string.Empty;

            for (int i = 0; i < ddlFilesView.Items.Count; i++)
            {

                // Produces a trailing comma, e.g. "a.doc,b.png," before trimming.
                str += ddlFilesView.Items[i].Text.Trim() + ",";
            }

            try
            {
                // Trims the last comma; with no files, LastIndexOf returns -1, Substring throws,
                // and the catch yields "".
                str = str.Substring(0, str.LastIndexOf(','));
            }
            catch (Exception ex)
            {
                str = "";
            }
            //ApprovedTime
            string DateDiff = "";
            // When Check returns false, the start date comes from GetDate for the order; otherwise
            // it comes from GetDate1 for the order and the current account.
            if (!WorkFlowDAL.User_WorkFlow_View_SPLogClass.User_WorkFlow_View_SPLogMethod.Check(User_WorkFlow_Order_ID.Value))
            {
                DateTime dateend, datestart;
                //开始时间
                datestart = Convert.ToDateTime(WorkFlowDAL.User_WorkFlow_View_SPLogClass.User_WorkFlow_View_SPLogMethod.GetDate(User_WorkFlow_Order_ID.Value));
                //结束时间
                dateend = DateTime.Now;
                //两个时间相减
                TimeSpan span = dateend - datestart;
                // Only the components are joined, not totals, e.g. 1 day 2 h 3 min 4 s gives
                // "1天2小时3分4秒".
                DateDiff = span.Days + "天" + span.Hours + "小时" + span.Minutes + "分" + span.Seconds + "秒";

            }
            else
            {
                DateTime dateend, datestart;
                //开始时间
                datestart = Convert.ToDateTime(WorkFlowDAL.User_WorkFlow_View_SPLogClass.User_WorkFlow_View_SPLogMethod.GetDate1(User_WorkFlow_Order_ID.Value,hifAccount.Value));
                //结束时间
                dateend = DateTime.Now;
                //两个时间相减
                TimeSpan span = dateend - datestart;
                DateDiff = span.Days + "天" + span.Hours + "小时" + span.Minutes + "分" + span.Seconds + "秒";

            }

            if (RadioButtonList1.Items[0].Selected)
            {
                // The notes pass through SafetyStr; a result greater than zero counts as a
                // successful insert.
                if (WorkFlowDAL.User_WorkFlow_View_SPLogClass.User_WorkFlow_View_SPLogMethod.Add(CommonMather.SafetyStr(txtNotes.Text), this.hifAccount.Value, str, this.User_WorkFlow_Order_ID.Value, DateDiff) > 0)
                {
                    ////如果是批复最后一个人，就认为是办结
                    if (WorkFlowDAL.User_WorkFlow_View_SPLogClass.User_WorkFlow_View_SPLogMethod.Check_User_WorkFlow_View_LogInfo(this.User_WorkFlow_Order_ID.Value) && !WorkFlowDAL.User_WorkFlow_View_SPLogClass.User_WorkFlow_View_SPLogMethod.Check_User_WorkFlow_View_LogStatues(User_WorkFlow_Order_ID.Value))
                    {
                        // Runs only when Check_User_WorkFlow_View_LogInfo is true and
                        // Check_User_WorkFlow_View_LogStatues is false for the order, and sets the
                        // state to "结束".
                        WorkFlowDAL.User_WorkFlow_View_SPLogClass.User_WorkFlow_View_SPLogMethod.UpdateState("", this.User_WorkFlow_Order_ID.Value, "结束");
                    }

                    SP.Style.Add("display", "none");
                    // After the alert, the script hides the parent page's Ext window "Window1" if
                    // it exists.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('保存成功！'); var win = parent.Ext.getCmp('Window1');if (win) {win.hide();}", true);

                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('提交失败！');", true);

                }

            }

        }


        /// <summary>
        /// Handles the "XZOne" command from the nested GridView4 inside approval rows;
        /// CommandArgument is the file name, which is streamed from the upload folder as an
        /// attachment.
        /// </summary>
        protected void GridView4_RowCommand(object sender, GridViewCommandEventArgs e)
        {

            if (e.CommandName.ToString() == "XZOne")
            {

                GridViewRow gvTemp = (GridViewRow)(((LinkButton)e.CommandSource).NamingContainer);//关键：找到是gridview1的第几行发生这个事件
                int iTempRow = gvTemp.RowIndex;
                GridViewRow row = (GridViewRow)((GridView)sender).NamingContainer;
                //为新添加进来gridview取I
                GridView gd = (GridView)row.FindControl("GridView4");
                try
                {

                    FileInfo info = new FileInfo(Server.MapPath("~/FlowPage/UpLoadFile/" + e.CommandArgument.ToString()));//客户端保存的文件名

                    Response.Clear();
                    Response.ClearHeaders();
                    Response.Buffer = false;
                    Response.ContentType = "application/octet-stream";

                    // The name is URL-encoded as UTF-8 so that non-ASCII file names survive in the
                    // header.
                    Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(info.Name, System.Text.Encoding.UTF8));
                    Response.AppendHeader("Content-Length", info.Length.ToString());
                    Response.WriteFile(info.FullName);
                    Response.Flush();
                    // Response.End stops the page by throwing ThreadAbortException, which the next
                    // catch rethrows so that a finished download is not reported as a missing
                    // file.
                    Response.End();
                }
                catch (System.Threading.ThreadAbortException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    // Other errors, such as a missing file when its length is read, switch the
                    // content type back to HTML and show an alert.
                    Response.ContentType = "text/html";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('附件不存在！');", true);
                }


            }

        }
        /// <summary>
        /// For data rows only, turns the hidden approval date into a Chinese weekday label and
        /// binds the row's nested GridView4 from the comma-separated UpLoadFiles value.
        /// </summary>
        protected void grvSPList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lbl = e.Row.FindControl("lblWeek") as Label;
                HiddenField sSpDate = e.Row.FindControl("hifSpDate") as HiddenField;
                // Parsed with the server's current culture; DayOfWeek.ToString gives English
                // names, which the switch below matches, e.g. "Friday" becomes "星期五".
                String week = DateTime.Parse(sSpDate.Value.ToString()).DayOfWeek.ToString();
                string weekName = "";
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

                }

                lbl.Text = weekName;



                //判断上传附件是否为空并绑定附件列表
                DataTable dt = new System.Data.DataTable("Datas");
                dt.Columns.Add("UpLoadFiles", System.Type.GetType("System.String"));
                // Wraps the row's single data item in a list, so the loop runs once per row.
                List<WorkFlowDAL.SPIsNoClass.SPIsNoEntity> list = new List<WorkFlowDAL.SPIsNoClass.SPIsNoEntity> { (WorkFlowDAL.SPIsNoClass.SPIsNoEntity)e.Row.DataItem };

                foreach (WorkFlowDAL.SPIsNoClass.SPIsNoEntity wfe in list)
                {
                    // When UpLoadFiles is empty, GridView4 is left unbound and shows nothing.
                    if (wfe.UpLoadFiles.ToString() != "")
                    {
                        string[] ss = wfe.UpLoadFiles.ToString().Split(',');
                        for (int i = 0; i < ss.Length; i++)
                        {
                            if (ss[i].ToString() != "")
                            {
                                dt.Rows.Add(new object[] { ss[i].ToString() });
                            }
                        }
                        GridView gd = e.Row.FindControl("GridView4") as GridView;
                        gd.DataSource = dt;
                        gd.DataBind();

                    }

                }



            }
        }
        /// <summary>
        /// Saves a 过堂 entry with the selected recipient value (possibly "发起人"), the notes passed
        /// through SafetyStr, the current account and the order, then rebinds the 过堂 grid on
        /// success.
        /// </summary>
        protected void btSaveGT_Click(object sender, EventArgs e)
        {

            if (WorkFlowDAL.SPIsNoClass.SPIsNoMethod.Add(this.ddlGTDX.SelectedValue, CommonMather.SafetyStr(txtGTNotes.Text), this.hifAccount.Value, this.User_WorkFlow_Order_ID.Value) > 0)
            {
                BindgrvGTList();
                ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('保存成功！');", true);

            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('提交失败！');", true);

            }
        }
        /// <summary>
        /// Matching is exact and case-sensitive, so "PNG" or a null extension falls to the default
        /// uno.gif icon.
        /// </summary>
        protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            ImageButton ibt = e.Item.FindControl("ImageButton1") as ImageButton;
            HiddenField hifHZ = e.Item.FindControl("hifHZ") as HiddenField;
            switch (hifHZ.Value)
            {
                case "png":
                    ibt.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "bmp":
                    ibt.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "jpg":
                    ibt.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "jpeg":
                    ibt.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "gif":
                    ibt.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "pdf":
                    ibt.ImageUrl = "~/FlowPage/icon/pdf.gif";
                    break;
                case "ppt":
                    ibt.ImageUrl = "~/FlowPage/icon/ppt.gif";
                    break;
                case "rar":
                    ibt.ImageUrl = "~/FlowPage/icon/rar.gif";
                    break;
                case "wav":
                    ibt.ImageUrl = "~/FlowPage/icon/wav.gif";
                    break;
                case "doc":
                    ibt.ImageUrl = "~/FlowPage/icon/doc.gif";
                    break;
                case "docx":
                    ibt.ImageUrl = "~/FlowPage/icon/doc.gif";
                    break;
                case "xls":
                    ibt.ImageUrl = "~/FlowPage/icon/xls.gif";
                    break;
                case "xlsx":
                    ibt.ImageUrl = "~/FlowPage/icon/xls.gif";
                    break;
                case "txt":
                    ibt.ImageUrl = "~/FlowPage/icon/txt.gif";
                    break;
                default:
                    ibt.ImageUrl = "~/FlowPage/icon/uno.gif";
                    break;
            }
        }

        protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
        {
            if (e.CommandName.ToString() == "XZOne")
            {


                try
                {
                    // Checks for the file first so that a missing file gets its own alert before
                    // any response headers are changed.
                    if (!File.Exists(Server.MapPath("~/FlowPage/UpLoadFile/" + e.CommandArgument.ToString())))
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('服务器上没有该文件！');", true);
                        return;
                    }
                    FileInfo info = new FileInfo(Server.MapPath("~/FlowPage/UpLoadFile/" + e.CommandArgument.ToString()));//客户端保存的文件名

                    Response.Clear();
                    Response.ClearHeaders();
                    Response.Buffer = false;
                    Response.ContentType = "application/octet-stream";
                    Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(info.Name, System.Text.Encoding.UTF8));
                    Response.AppendHeader("Content-Length", info.Length.ToString());
                    Response.WriteFile(info.FullName);
                    Response.Flush();
                    Response.End();
                }

                catch (Exception ex)
                {
                }

            }
        }
        /// <summary>
        /// Registers a call to the client function openwindow2 with the print page URL for the
        /// HTML-encoded order ID, the title "打印" and a size of 1366 by 800.
        /// </summary>
        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "openwindow2('PrintInfo.aspx?Number=" + Server.HtmlEncode(User_WorkFlow_Order_ID.Value) + "','打印','1366','800');", true);

        }


    }
}
