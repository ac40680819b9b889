namespace WorkFlow.SystemPage
{
    public partial class UserManger
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager ResourceManager1;
        protected global::Ext.Net.Viewport Viewport1;
        protected global::Ext.Net.Panel PList;
        protected global::Ext.Net.Toolbar Toolbar1;
        protected global::Ext.Net.Button Button5;
        protected global::Ext.Net.Button Button1;
        protected global::Ext.Net.Button Button2;
        protected global::Ext.Net.GridPanel GridPanel1;
        protected global::Ext.Net.Toolbar Toolbar2;
        protected global::Ext.Net.TextField txtXMSearch;
        protected global::Ext.Net.ComboBox cbBMSearch;
        protected global::Ext.Net.Store SBMSearch;
        protected global::Ext.Net.ComboBox cbZWSearch;
        protected global::Ext.Net.Store SZWSearch;
        protected global::Ext.Net.Store Store1;
        protected global::Ext.Net.CheckboxSelectionModel CheckboxSelectionModel2;
        protected global::Ext.Net.PagingToolbar PagingToolbar1;
    }
}
