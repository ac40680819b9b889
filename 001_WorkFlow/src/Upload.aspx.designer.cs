namespace WorkFlow
{
    public partial class UpLoad
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
