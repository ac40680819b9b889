namespace WorkFlow.SystemPage
{
    public partial class Department
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Ext.Net.ResourceManager ResourceManager1;

        protected global::Ext.Net.Viewport Viewport1;

        protected global::Ext.Net.Panel Panel1;

        protected global::Ext.Net.TextField txtDepartment;

        protected global::Ext.Net.Button Button1;

        protected global::Ext.Net.GridPanel GridPanel1;

        protected global::Ext.Net.Store Store1;
    }
}
