namespace WorkFlow.FlowPage
{
    public partial class GetUser_Cerate_WorkFlowNew
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
