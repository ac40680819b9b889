/*
 * Saves the form posted by the workflow creation page into User_WorkFlow_View. It checks that a
 * filled form file or an update id was sent. It then builds a parameterised UPDATE or INSERT, adds
 * the uploaded bytes only when a file came, and runs the statement once. Finally it writes a
 * script that alerts success or failure. An update must match both the posted id and the signed-in
 * user name, so a row of another user is not changed and the page reports failure.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using WorkFlowDAL.User_WorkFlow_ViewClass;

namespace WorkFlow.FlowPage
{
    // 保存 User_Cerate_WorkFlowNew.aspx 提交的表单文件及字段（原由 WebOffice 控件提交）
    public class SaveWorkFlow : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Clear();
            string UpdateId = Request.Form["UpdateId"] ?? "";
            HttpPostedFile file = Request.Files["WorkFlowInfo"];
            bool hasFile = file != null && file.ContentLength > 0;
            // A new record needs a file, but an edit may keep the stored one, so only the case
            // with no file and no UpdateId is rejected.
            if (!hasFile && UpdateId == "")
            {
                Response.Write("<script>alert('请选择填写好的表单文件！');history.back();</script>");
                return;
            }

            SqlConnection con = DBHelper.GetConnection();
            SqlCommand command = new SqlCommand("", con);
            if (UpdateId != "")//如果是修改
            {
                // The WorkFlowInfo assignment is added only when a file came, so an edit without a
                // file keeps the stored bytes and @FImage is never bound.
                command.CommandText = "update User_WorkFlow_View set " + (hasFile ? "WorkFlowInfo=@FImage," : "") + "TitleInfo=@TitleInfo,Notes=@Notes,FileUploadInfo=@FileUploadInfo,State=@State where Id=@UpdateId and UserId=@UserId";
                command.Parameters.AddWithValue("@UpdateId", UpdateId);
                command.Parameters.AddWithValue("@UserId", User.Identity.Name);
            }
            else
            {
                command.CommandText = "insert into User_WorkFlow_View(User_WorkFlow_Order_ID,WorkFlowInfo,WorkFlowViewXMLId,TitleInfo,Notes,FileUploadInfo,State,UserId) values(@User_WorkFlow_Order_ID,@FImage,@WorkFlowViewXMLId,@TitleInfo,@Notes,@FileUploadInfo,@State,@UserId)";
                // The order number is "WF000" followed by what the DAL call returns; a return of
                // 12 gives "WF00012".
                command.Parameters.AddWithValue("@User_WorkFlow_Order_ID", "WF000" + User_WorkFlow_ViewMethod.Get_User_WorkFlow_View_User_WorkFlow_Order_ID());
                command.Parameters.AddWithValue("@WorkFlowViewXMLId", Request.Form["WorkFlowViewXMLId"]);
                command.Parameters.AddWithValue("@UserId", User.Identity.Name);
            }
            if (hasFile)
            {
                byte[] rawData = new byte[file.ContentLength];
                // The buffer is sized from ContentLength and bound below as an Image parameter.
                file.InputStream.Read(rawData, 0, file.ContentLength);
                command.Parameters.Add("@FImage", SqlDbType.Image).Value = rawData;
            }
            command.Parameters.AddWithValue("@TitleInfo", Request.Form["TitleInfo"]);
            command.Parameters.AddWithValue("@Notes", Request.Form["Notes"]);
            command.Parameters.AddWithValue("@FileUploadInfo", Request.Form["FileUploadInfo"]);
            command.Parameters.AddWithValue("@State", Request.Form["State"]);
            con.Open();
            // The count of affected rows is 0 when the update matched no row of this user, and the
            // response reports that as a failure.
            int num = command.ExecuteNonQuery();
            con.Close();
            command.Dispose();
            Response.Write(num <= 0 ? "<script>alert('保存失败！');history.back();</script>" : "<script>alert('保存成功！');var win = parent.Ext.getCmp('Window1');if (win) {win.hide();}</script>");
        }
    }
}
