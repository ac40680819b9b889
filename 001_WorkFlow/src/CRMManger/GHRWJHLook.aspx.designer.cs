namespace WorkFlow.CRMManger
{
    public partial class GHRWJHLook
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager ResourceManager1;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.Panel PList;
        protected global::Ext.Net.TextField ZT;
        protected global::Ext.Net.ComboBox FZR;
        protected global::Ext.Net.Store SFZR;
        protected global::Ext.Net.HtmlEditor NR;
        protected global::Ext.Net.TabPanel TabPanel2;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.GridPanel GJD;
        protected global::Ext.Net.Store Store2;
        protected global::Ext.Net.GridView GridView1;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.GridPanel GridPanel4;
        protected global::Ext.Net.Store Store5;
        protected global::Ext.Net.GridView GridView2;
    }
}
