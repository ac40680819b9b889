/*
 * Form page for creating or editing a workflow request. On first load it fills hidden inputs from
 * the query string and, when UpdateId is given, reloads the saved title, notes and attachment
 * names. btUpLoad_Click rejects blocked extensions, saves the file under ~/FlowPage/UpLoadFile/
 * with a time stamp in its name and lists that name in ddlFilesView, while Addfile also keeps the
 * posted file objects in Session["postfiles"]. ibtDelete_Click removes the selected file from disk
 * and from the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;

using System.Security.Cryptography;
using System.Data.SqlClient;

using System.Web.Services;



using System.Web.Services.Protocols;

 


using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using WorkFlowDAL.User_WorkFlow_ViewClass;



namespace WorkFlow.FlowPage
{
    public partial class User_Cerate_WorkFlowNew : System.Web.UI.Page
    {
        //本次请求的上传时间，保存的文件与列出的文件同名
        private DateTime UploadTime = DateTime.Now;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Ext.Net.X.IsAjaxRequest && !IsPostBack)
            {
                // Keeps the URL of this page's folder in Session["URL"] by cutting the path after
                // its last slash; for example, /FlowPage/User_Cerate_WorkFlowNew.aspx becomes
                // /FlowPage.
                string url = "http://" + Request.ServerVariables["HTTP_HOST"].ToString() + Request.ServerVariables["PATH_INFO"].ToString();
                int index = url.LastIndexOf("/");
                url = url.Substring(0, index);
                Session["URL"] = url;



                // Each query value is optional: a missing one throws on ToString, the empty catch
                // skips it, and the input keeps its default.
                try
                {
                    WorkFlowViewXMLId.Value = Request.QueryString["id"].ToString();

                }
                catch (Exception ex)
                {
                }


                try
                {
                    Account.Value = User.Identity.Name;
                    // Account is set before the title, so a missing TitleInfo parameter still
                    // leaves Account filled; in edit mode the saved title replaces this value.
                    TitleInfo.Value = Account.Value + "-" + Server.UrlDecode(Request.QueryString["TitleInfo"].ToString());

                }
                catch (Exception ex)
                {
                }

                #region

                try
                {
                    // Without UpdateId this line throws, and the catch below clears UpdateId,
                    // leaving the page in create mode.
                    UpdateId.Value = Request.QueryString["UpdateId"].ToString();

                    List<User_WorkFlow_ViewEntity> DS = User_WorkFlow_ViewMethod.GetUpdateInfo(UpdateId.Value);


                    foreach (User_WorkFlow_ViewEntity e1 in DS)
                    {

                        TitleInfo.Value = e1.TitleInfo;
                        Notes.Value = e1.Notes;


                        try
                        {

                                ddlFilesView.Items.Clear();


                                // Each saved name is followed by ↑, and text after the last ↑ is
                                // dropped; for example, "a.doc↑b.xls↑" gives a.doc and b.xls. With
                                // no ↑, LastIndexOf gives -1, Substring throws, and the inner
                                // catch leaves the list hidden.
                                string[] fileNames = e1.FileUploadInfo.ToString().Substring(0, e1.FileUploadInfo.LastIndexOf('↑')).Split('↑');
                                 


                                for (int points = 0; points < fileNames.Length; points++)
                                {


                                    // Empty pieces, such as those from doubled separators, are
                                    // skipped.
                                    if (fileNames[points].ToString() != "")
                                    {
                                        ddlFilesView.DataTextField = fileNames[points].ToString();

                                        ddlFilesView.Items.Add(fileNames[points].ToString());


                                    }



                                }
                                // The list and delete button appear only after the names were
                                // parsed without an exception.
                                ibtDelete.Visible = true;
                                ddlFilesView.Visible = true;
                           
                        }
                        catch (Exception ex)
                        {                            
                        }                        
                    }

                }
                catch (Exception ex)
                {

                    UpdateId.Value = "";

                }



                #endregion


            }

        }



        /// <summary>
        /// Adds the posted file object to the session list and a display name to the given
        /// drop-down. The name is built from fupFilePath's file name in the same way btUpLoad_Click
        /// builds the saved path, so the listed text matches the file on disk.
        /// </summary>
        public   void   Addfile( System.Web.HttpPostedFile postfile,ref DropDownList drop)
        {
            if (postfile.FileName != null)
            {



                string path = fupFilePath.FileName;
                string[] p = path.Split('.');

                string postfix = string.Empty;
                // The loop leaves postfix at the last dot piece; for example, "report.v2.doc"
                // gives postfix "doc" and p[0] "report", so the name becomes report(时间…).doc.
                for (int i = 0; i < p.Length; i++)
                {
                    postfix = p[i].ToString();
                }
               
                string filename =  p[0] + "(时间" + UploadTime.ToString("yyyy年MM月dd hh时mm分ss")  + ")." + postfix;




                System.Web.HttpContext  mycontext=System.Web.HttpContext.Current;
                System.Collections.ArrayList filelist;
                // The list is created on the first upload of a session and reused after that,
                // keeping HttpPostedFile objects across requests.
                if (mycontext.Session["postfiles"] == null)
                {
                    filelist = new System.Collections.ArrayList();
                    

                }
                else
                {
                    filelist = (System.Collections.ArrayList)mycontext.Session["postfiles"];
                }


                filelist.Add( postfile );
                mycontext.Session["postfiles"] = filelist; 


                System.Web.UI.WebControls.ListItem   listitem = new System.Web.UI.WebControls.ListItem();
                listitem.Text  = filename;
                drop.Items.Add( listitem);





              
            }
        
        }



        /// <summary>
        /// Copies each item's text into its HTML title attribute, so a long name shows as a
        /// tooltip.
        /// </summary>
        private void addTitle(DropDownList ddl)
        {
            foreach (ListItem item in ddl.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
        /// <summary>
        /// Deletes the file named by the selected item from the upload folder, then removes the
        /// item and hides the controls once the list is empty.
        /// </summary>
        protected void ibtDelete_Click(object sender, ImageClickEventArgs e)
        {
            //删除文件              
            string path = Server.MapPath("~/FlowPage/UpLoadFile/") + ddlFilesView.SelectedItem.Text.Trim();
            System.IO.File.Delete(path);

            //删除DropDownLisi中的相应项
            ListItem item = new ListItem(ddlFilesView.SelectedItem.Text.Trim(), ddlFilesView.SelectedItem.Text.Trim());
            // Remove(string) drops the first item whose text matches the selected name.
            ddlFilesView.Items.Remove(item.Text);


            if (ddlFilesView.Items.Count == 0)
            {
                ibtDelete.Visible = false;
                ddlFilesView.Visible = false; 
            }

            // Title attributes are reapplied to the remaining items.
            addTitle(ddlFilesView);

        }
        protected void btUpLoad_Click(object sender, EventArgs e)
        {
            try
            {
                if (fupFilePath.PostedFile.FileName != "")
                {



                    string path = fupFilePath.FileName;
                    string[] p = path.Split('.');

                    string postfix = string.Empty;
                    for (int i = 0; i < p.Length; i++)
                    {
                        postfix = p[i].ToString();



                        // Every dot-separated piece is checked, not only the last, so "a.exe.txt"
                        // is refused too.
                        if (WorkFlowDAL.Common.CheckUpLoadFile.Check(postfix.Trim().ToLower()) == true)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('上传附件中不允许包含exe php htm html asp aspx bat cs dll pdb ocx js文件！');", true);
                            return;
                        }


                        
                    }                  
                      
                        // This second pass leaves postfix at the last piece, the extension.
                        for (int i = 0; i < p.Length; i++)
                        {
                            postfix = p[i].ToString();
                        }



                        // The path pattern must stay the same as in Addfile, or the listed name
                        // will not match the saved file.
                        string filename = Server.MapPath("~/FlowPage/UpLoadFile/") + p[0] + "(时间" + UploadTime.ToString("yyyy年MM月dd hh时mm分ss") + ")." + postfix;
                        fupFilePath.PostedFile.SaveAs(filename);


                        ibtDelete.Visible = true;
                        ddlFilesView.Visible = true;

                        Addfile(fupFilePath.PostedFile, ref ddlFilesView);
                        addTitle(ddlFilesView);                    
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed SaveAs, shows the same generic alert.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('上传附件失败,可能是文件太大或其它原因！');", true);
            }
        }
    }
}
