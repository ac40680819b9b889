namespace WorkFlow.FlowPage.WordOpen
{
    public partial class CreateDoc
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
