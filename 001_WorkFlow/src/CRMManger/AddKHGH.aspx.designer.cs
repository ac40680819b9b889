namespace WorkFlow.CRMManger
{
    public partial class AddKHGH
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager ResourceManager1;
        protected global::Ext.Net.Viewport Viewport1;
        protected global::Ext.Net.Panel PList;
        protected global::Ext.Net.Toolbar Toolbar1;
        protected global::Ext.Net.Hidden Hidden1;
        protected global::Ext.Net.Hidden UpdateId;
        protected global::Ext.Net.Button Button3;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.Hidden hidAccount;
        protected global::Ext.Net.TextField GHZT;
        protected global::Ext.Net.TriggerField GHRQ;
        protected global::Ext.Net.ComboBox KH;
        protected global::Ext.Net.Store Store2;
        protected global::Ext.Net.ComboBox LXR;
        protected global::Ext.Net.Store SLXR;
        protected global::Ext.Net.ComboBox ZXR;
        protected global::Ext.Net.Store SZXR;
        protected global::Ext.Net.ComboBox GHLC;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.HtmlEditor GHNR;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.HtmlEditor KHFK;
        protected global::Ext.Net.Panel Panel4;
        protected global::Ext.Net.HtmlEditor MSXX;
    }
}
