/*
 * Edits the form content of the flow record named by the Id query value: the first request loads
 * it into ContentInfo, and Button1_Click saves that field back through Add_TheFrom.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WorkFlowDAL.WorkFlow_TheFromClass;
using COADAL.Common;

namespace WorkFlow.FlowPage
{
    public partial class TheFromEdit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading only when not posting back keeps the user's edited content when Button1
            // submits.
            if (!IsPostBack)
            {
                this.ContentInfo.Value = WorkFlow_TheFromMethod.GetTheFrom(Request.QueryString["Id"]);
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (CommonMather.SafetyStr(this.ContentInfo.Value) == "")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('表单内容不能为空！');", true);
                return;
            }

            // A result above zero counts as saved, and the script then alerts and hides the parent
            // frame's Window3 component; otherwise only a failure alert runs.
            if (WorkFlow_TheFromMethod.Add_TheFrom(Request.QueryString["Id"], ContentInfo.Value) > 0)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('保存成功！');var win = parent.Ext.getCmp('Window3');if (win) {win.hide();}", true);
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
