namespace WorkFlow.FlowPage.WorkFlow_SPPage
{
    public partial class GetPrintCenter
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
