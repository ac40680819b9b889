/*
 * Lets the signed-in user start a workflow instance from a form template. On first load, the
 * template chosen by the id query value goes into the rich text editor and the title is prefilled.
 * Uploads are saved under ~/FlowPage/UpLoadFile with a timestamp added to the name, listed by that
 * name in ddlFilesView and also kept in a session list; the clear button deletes the file named by
 * the selected item. Saving joins the listed names into one string and passes it to
 * User_WorkFlow_ViewMethod.Add, along with the editor content, notes, state and account.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WorkFlowDAL.WorkFlow_TheFromClass;
using WorkFlowDAL.User_WorkFlow_ViewClass;
using COADAL.Common;
using System.Data.SqlClient;
using System.Collections;
using System.IO;

namespace WorkFlow.FlowPage
{
    public partial class User_Cerate_WorkFlow : System.Web.UI.Page
    {
        /// <summary>
        /// 本页WorkFlowViewXMLId
        /// </summary>
        private string WorkFlowViewXMLId { get { return (string)ViewState["WorkFlowViewXMLId"] ?? ""; } set { ViewState["WorkFlowViewXMLId"] = value; } }
        /// <summary>
        /// 本次请求的上传时间，保存的文件与列出的文件同名
        /// </summary>
        private DateTime UploadTime = DateTime.Now;
        /// <summary>
        /// 本页用户账号
        /// </summary>
        private string AccountInfo { get { return (string)ViewState["AccountInfo"] ?? ""; } set { ViewState["AccountInfo"] = value; } }
        protected void Page_Load(object sender,EventArgs e)
        {

            if (!IsPostBack)
            {
                try
                {

                    // The account and template id are held in view state so that later postbacks,
                    // such as the save, still have them.
                    AccountInfo = User.Identity.Name;
                    // Example: account "u1" with TitleInfo "leave" gives "u1-leave". A missing
                    // TitleInfo or id makes ToString throw, which lands in the catch and shows the
                    // alert.
                    txtTitleInfo.Text = AccountInfo + "-" + Server.UrlDecode(Request.QueryString["TitleInfo"].ToString());
                    FCKeditor1.Value= WorkFlow_TheFromMethod.GetTheFrom(Request.QueryString["id"].ToString());
                    WorkFlowViewXMLId = Request.QueryString["id"].ToString();
                }
                catch (Exception ex)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('非法获取！');", true);
                    return;
                }

            }
        }
        #region 上传附件
        /// <summary>
        /// 上传附件
        /// </summary>
        /// <param name="postfile"></param>
        public void Addfile(HttpPostedFile postfile,ref DropDownList drop)
        {
            if (postfile.FileName != null)
            {

                // The loop leaves postfix as the last dot-separated part while the name keeps only
                // the first, so "report.v2.pdf" becomes "report(上传时间…).pdf", built the same way as
                // the saved path in btUpLoad_Click.
                string[] strs = fupFilePath.FileName.Split('.');
                string postfix = string.Empty;
                for (int i = 0; i < strs.Length; i++)
                {
                    postfix = strs[i].ToString();
                }
                string fileName = strs[0] + "(上传时间" + UploadTime.ToString("yyyy年MM月dd日 hh时mm分ss秒") + ")." + postfix;

                ArrayList arrayPostFiles;
                HttpContext current = HttpContext.Current;
                // The session list grows across requests for the whole session; this page only
                // adds to it and never removes entries.
                if (current.Session["postfiles"] == null)
                {
                    arrayPostFiles = new ArrayList();
                }
                else
                {
                    arrayPostFiles = (ArrayList)current.Session["postfiles"];
                }
                arrayPostFiles.Add(postfile);
                current.Session["postfiles"] = arrayPostFiles;

                ListItem li = new ListItem();
                li.Text = fileName;
                drop.Items.Add(li);
            }
        }
        #endregion

        #region 下拉框中清除
        /// <summary>
        /// 给下拉框添加Title
        /// </summary>
        private void addTitle(DropDownList ddl)
        {
            foreach (ListItem item in ddl.Items)
            {
                // Attributes on list items are not kept in view state, so the titles are added
                // again after every change to the list.
                item.Attributes.Add("title", item.Text);
            }
        }
        /// <summary>
        /// 清除按钮
        /// </summary>
        protected void ibtDelete_Click(object sender, ImageClickEventArgs e)
        {
            // The selected item text is the stored file name, so it maps directly to the path
            // built during upload.
            string path = Server.MapPath("~/FlowPage/UpLoadFile/") + ddlFilesView.SelectedItem.Text.Trim();
            System.IO.File.Delete(path);


            ListItem li = new ListItem(ddlFilesView.SelectedItem.Text.Trim(), ddlFilesView.SelectedItem.Text.Trim());
            // Removes the item whose text and value both equal the name; the session file list
            // keeps its entry.
            ddlFilesView.Items.Remove(li.Text);
            if (ddlFilesView.Items.Count == 0)
            {
                (UpdatePanel3.ContentTemplateContainer.FindControl("ibtDelete") as ImageButton).Visible = false;
                ddlFilesView.Visible = false;
            }
            addTitle(ddlFilesView);

        }
        #endregion


        #region 上传
        /// <summary>
        /// 上传
        /// </summary>
        protected void btUpLoad_Click(object sender, EventArgs e)
        {
            try
            {
                if (fupFilePath.PostedFile.FileName != "")
                {
                    string[] strs = fupFilePath.FileName.Split('.');
                    string postfix = string.Empty;
                    for (int i = 0; i < strs.Length; i++)
                    {
                        postfix = strs[i].ToString();
                    }
                    // A true result from Check stops the upload with the alert; the extension is
                    // trimmed and lower-cased first, so "Setup.EXE" is checked as "exe".
                    if (WorkFlowDAL.Common.CheckUpLoadFile.Check(postfix.Trim().ToLower()))
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('上传附件中不允许包含exe php htm html asp aspx bat cs dll pdb ocx js文件！');", true);
                        return;
                    }
                    string path = Server.MapPath("~/FlowPage/UpLoadFile/") + strs[0] + "(上传时间" + UploadTime.ToString("yyyy年MM月dd日 hh时mm分ss秒") + ")." + postfix;

                    // The file is saved before it is listed, so if SaveAs throws, nothing is added
                    // to the list and the catch shows the failure alert.
                    fupFilePath.PostedFile.SaveAs(path);

                    ibtDelete.Visible = true;
                    ddlFilesView.Visible = true;

                    Addfile(fupFilePath.PostedFile, ref ddlFilesView);
                    addTitle(ddlFilesView);
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('上传附件失败,可能是文件太大或其它原因！');", true);
                return;
            }
        }
        #endregion

        /// <summary>
        /// 保存表单
        /// </summary>
        protected void btSave_Click(object sender, EventArgs e)
        {
            string State = "";
            // The first radio item starts the flow now; any other choice stores it as a draft.
            if (rbtState.Items[0].Selected)
            {
                State = "开始";
            }
            else
            {
                State = "暂存";
            }
            string FileAddress = string.Empty;
            for (int i = 0; i < ddlFilesView.Items.Count; i++)
            {
                // Each name is followed by the ↑ separator, so files "a.txt" and "b.pdf" give
                // "a.txt↑b.pdf↑".
                FileAddress += ddlFilesView.Items[i].Text.Trim() + "↑";
            }
            try
            {
                // The cut keeps everything through the last separator; with no files, LastIndexOf
                // returns -1 and Substring(0, 0) gives an empty string.
                FileAddress = FileAddress.Substring(0, FileAddress.LastIndexOf('↑') + 1);
            }
            catch (Exception ex)
            {
                FileAddress = "";
            }
            if (User_WorkFlow_ViewMethod.Add(this.FCKeditor1.Value, WorkFlowViewXMLId, COADAL.Common.CommonMather.SafetyStr(this.txtNotes.Text.Trim()), FileAddress, State, AccountInfo) > 0)
            {
                // On success the script also hides the Ext window Window1 in the parent page, if
                // it exists, closing the dialog that hosts this page.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('保存成功！');var win = parent.Ext.getCmp('Window1');if (win) {win.hide();}", true);
                return;
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('保存失败！');", true);
                return;
            }


        }
    }
}
