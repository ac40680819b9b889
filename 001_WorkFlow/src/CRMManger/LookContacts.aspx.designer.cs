namespace WorkFlow.CRMManger
{
    public partial class LookContacts
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager ResourceManager1;
        protected global::Ext.Net.Panel PList;
        protected global::Ext.Net.Panel Panel8;
        protected global::Ext.Net.TextField XM;
        protected global::Ext.Net.RadioGroup CH;
        protected global::Ext.Net.Radio Radio1;
        protected global::Ext.Net.Radio Radio2;
        protected global::Ext.Net.Radio Radio3;
        protected global::Ext.Net.Radio Radio4;
        protected global::Ext.Net.Radio Radio5;
        protected global::Ext.Net.Radio Radio6;
        protected global::Ext.Net.TextField YWM;
        protected global::Ext.Net.TextField ZWBM;
        protected global::Ext.Net.ComboBox cbKHMC;
        protected global::Ext.Net.Store Store2;
        protected global::Ext.Net.TextField BGDH;
        protected global::Ext.Net.TextField SJ;
        protected global::Ext.Net.TextField CZ;
        protected global::Ext.Net.TextField Email;
        protected global::Ext.Net.ComboBox cbKHLY;
        protected global::Ext.Net.Store SKHLY;
        protected global::Ext.Net.RadioGroup SYLXR;
        protected global::Ext.Net.Radio Radio7;
        protected global::Ext.Net.Radio Radio8;
        protected global::Ext.Net.ComboBox cbFZR;
        protected global::Ext.Net.Store Store1;
        protected global::Ext.Net.TextField JTDH;
        protected global::Ext.Net.TextField QQ;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.HtmlEditor MS;
    }
}
