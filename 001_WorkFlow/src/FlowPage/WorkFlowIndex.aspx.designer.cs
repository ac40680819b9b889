namespace WorkFlow.FlowPage
{
    public partial class WorkFlowIndex
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Ext.Net.ResourceManager ResourceManager1;

        protected global::Ext.Net.Viewport Viewport1;

        protected global::Ext.Net.Panel Panel9;
    }
}
