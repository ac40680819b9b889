namespace WorkFlow.CPManager
{
    public partial class CPDW
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager ResourceManager1;
        protected global::Ext.Net.Viewport Viewport1;
        protected global::Ext.Net.Panel Panel9;
        protected global::Ext.Net.Toolbar Toolbar1;
        protected global::Ext.Net.TextField Name;
        protected global::Ext.Net.Button Button3;
        protected global::Ext.Net.GridPanel GridPanel1;
        protected global::Ext.Net.Store Store1;
    }
}
