namespace WorkFlow.FlowPage.WorkFlow_SPPage
{
    public partial class GetSPIsNoInfomation
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
